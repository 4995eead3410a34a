/*
 * Shows the selected horse's training panel and handles the actions around it. Every horse field
 * is read from parallel arrays at index gCurHORNo. Display_TrainInfo estimates lap times from
 * speed, start and power stats, then draws stat-change rows from a "~"-separated flag string and a
 * training progress bar. Other methods choose trainer advice, adjust credits, price and buy item
 * upgrades, and swap a horse with its neighbour. Those that change data follow their edits with
 * the save chain ReEncodeData, SaveSecurityInfo, SaveSystemInfo and DataSave. The Prepare_ methods
 * switch scene materials to unlit shaders at display level 0 and share materials from one source
 * object to others.
 */
using UnityEngine;
using System;

public partial class HorseInfoF : MonoBehaviour
{
	/// <summary>
	/// Times are worked out only for training kinds 7, 8, 9 and 12. For any other kind they stay 0
	/// and no time row is drawn, but the effect rows below still appear whenever the kind is above
	/// 0.
	/// </summary>
	public virtual void Display_TrainInfo()
	{
		long time1 = 0;
		long time2 = 0;
		long time3 = 0;
		int powerLoss = 0;
		int speed = 0;
		float startLoss = 0.0f;
		
		switch(gHORCurTrain[gCurHORNo])
		{
			case 7 :
			case 8 :
			case 9 :
			case 12 :
				// The name is drawn twice: first one pixel lower-right in black, then in yellow,
				// so it gets a drop shadow. The time rows below use the same trick.
				PubF.DrawName(gHORName[gCurHORNo], 51, 451, 298, 36, 3, Color.black, PubF.gDefaultColor);
				PubF.DrawName(gHORName[gCurHORNo], 50, 450, 298, 36, 3, Color.yellow, PubF.gDefaultColor);
				
				// Worked trace: max speed plus bonus 900. Starting plus control 260 gives a start
				// loss of (300-260)/20 = 2, leaving 898. A 1600 m distance leaves 890. Top power
				// 350 gives (400-350)/10 = 5, leaving 885. A random offset of 3 leaves 882.
				speed = gHORMaxSpeed[gCurHORNo]+gHORAddMaxSpeed[gCurHORNo];
				startLoss = (300 - (gHORStarting[gCurHORNo]+gHORControl[gCurHORNo]))/20;
				// A positive loss below 1 is raised to a full point. Every other value is rounded
				// to a whole number by PubF.Round.
				if(startLoss > 0 && startLoss < 1) startLoss = 1;
				else startLoss = PubF.Round(startLoss,0);
				speed = (int) (speed-startLoss);
				
				// Distances not listed here leave speed unchanged.
				switch(gHORDistance[gCurHORNo]){
					case 1200 :
						speed = speed - 1;
						break;
					case 1400 :
						speed = speed - 3;
						break;
					case 1600 :
						speed = speed - 8;
						break;
					case 1800 :
						speed = speed - 15;
						break;
					case 2000 :
						speed = speed - 20;
						break;
					case 2400 :
						speed = speed - 25;
						break;
				}
				
				// Top power plus bonus above 400 would give a negative loss, so the loss is
				// clamped to 0 and can never add speed.
				powerLoss = (int) PubF.Int((400 - (gHORTopPower[gCurHORNo]+gHORAddTopPower[gCurHORNo]))/10);
				if (powerLoss<0) powerLoss = 0;
				speed = speed - powerLoss;

				// Compares the race age with the number parsed from the two characters of
				// gHORPeriod starting at position 2. The result decides which per-horse random
				// offset is subtracted.
				if (gHORAgeRace[gCurHORNo] >= PubF.Val(PubF.Mid(gHORPeriod[gCurHORNo],2,2)))
					speed = speed - gTrainRNDNo12[gCurHORNo];
				else
					speed = speed - gTrainRNDNo1[gCurHORNo];
		
				// Each point of speed below 990 adds 100 to the time. With speed 882, time1 =
				// 20000 + 108*100 = 30800. time2 and time3 use a speed lowered by a further 10 or
				// 20 plus their own random offsets, so they are always at least as long as time1
				// when those offsets are not negative.
				time1 = 20000+((990-speed)*100);
				time2 = 20000+((990-(speed-(10+gTrainRNDNo2[gCurHORNo])))*100);
				time3 = 20000+((990-(speed-(20+gTrainRNDNo3[gCurHORNo])))*100);
				break;
		}
			
		// Case 7 shows two times and their sum. Case 8 shows time1 with itself repeated in
		// brackets. Cases 9 and 12 show three times, slowest-offset first, and their total.
		switch(gHORCurTrain[gCurHORNo])
		{
			case 7 :
				PubF.DrawText(RunF.DispRacTime(time2,1)+"  "+RunF.DispRacTime(time1,1)+"  ("+RunF.DispRacTime(time1+time2,1)+")",51,491,500,36,TxtF.gFont_14_14,Color.black,PubF.gDefaultColor);
				PubF.DrawText(RunF.DispRacTime(time2,1)+"  "+RunF.DispRacTime(time1,1)+"  ("+RunF.DispRacTime(time1+time2,1)+")",50,490,500,36,TxtF.gFont_14_14,Color.yellow,PubF.gDefaultColor);
				break;
			case 8 :
				PubF.DrawText(RunF.DispRacTime(time1,1)+"  ("+RunF.DispRacTime(time1,1)+")",51,491,500,36,TxtF.gFont_14_14,Color.black,PubF.gDefaultColor);
				PubF.DrawText(RunF.DispRacTime(time1,1)+"  ("+RunF.DispRacTime(time1,1)+")",50,490,500,36,TxtF.gFont_14_14,Color.yellow,PubF.gDefaultColor);
				break;
			case 9 :
			case 12 :
				PubF.DrawText(RunF.DispRacTime(time3,1)+"  "+RunF.DispRacTime(time2,1)+"  "+RunF.DispRacTime(time1,1)+"  ("+RunF.DispRacTime(time1+time2+time3,1)+")",51,491,500,36,TxtF.gFont_14_14,Color.black,PubF.gDefaultColor);
				PubF.DrawText(RunF.DispRacTime(time3,1)+"  "+RunF.DispRacTime(time2,1)+"  "+RunF.DispRacTime(time1,1)+"  ("+RunF.DispRacTime(time1+time2+time3,1)+")",50,490,500,36,TxtF.gFont_14_14,Color.yellow,PubF.gDefaultColor);
				break;
		}
		
		// Flag positions read from the split string: 0, 2, 4, 5, 6, 9 and 10 are drawn as effect
		// rows. Position 7 shows the optimal distance row, and position 8 shows the running-style
		// row.
		if(gHORCurTrain[gCurHORNo]>0){
			UnityScript.Lang.Array changes = PubF.getData2(gTrainChange[gCurHORNo],"~");
			int top = 60;
			float progress = 0.0f;
			
			// top is threaded through each call. Rows with a positive flag push it down by 35, so
			// only the changed stats stack up with no gaps.
			top = DrawTrainEffect((int) PubF.ArrayNum(changes,0),TxtF.TXT_Speed,top);
			top = DrawTrainEffect((int) PubF.ArrayNum(changes,2),TxtF.TXT_Stamina,top);
			top = DrawTrainEffect((int) PubF.ArrayNum(changes,4),TxtF.TXT_Start,top);
			top = DrawTrainEffect((int) PubF.ArrayNum(changes,5),TxtF.TXT_Turn,top);
			top = DrawTrainEffect((int) PubF.ArrayNum(changes,6),TxtF.TXT_Temper,top);
			top = DrawTrainEffect((int) PubF.ArrayNum(changes,9),TxtF.TXT_AllowTrain,top);
			top = DrawTrainEffect((int) PubF.ArrayNum(changes,10),TxtF.TXT_Weight,top);
	
			// A 20-pixel gap separates the effect rows from the distance and style rows. It is
			// added even when no effect row was drawn.
			top += 20;
			// The negated test means the row appears only for a positive flag. The distance shown
			// is the horse's current gHORDistance.
			if(!(PubF.ArrayNum(changes,7) <= 0)){
				PubF.DrawSimpleTexture(TexTR_train_bar3,0,top);
				PubF.DrawText(TxtF.TXT_OptimalDistance,4,top+3,134,29,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
				
				PubF.DrawText(PubF.CStr(gHORDistance[gCurHORNo])+TxtF.TXT_Meter,127,top+3,134,29,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
				
				top += 35;
			}
			
			if(!(PubF.ArrayNum(changes,8) <= 0)){
				PubF.DrawSimpleTexture(TexTR_train_bar2,0,top);
				PubF.DrawText(TxtF.TXT_Style,4,top+3,134,29,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
				
				// Running methods 1 to 4 place the marker at x = 125, 151, 177 and 203. When
				// gHORFoot is 1, a half marker goes one slot to the right for methods 1 to 3, and
				// at 177 for method 4. Any other method draws no marker.
				switch(gHORRunningMethod[gCurHORNo])
				{
					case (1):
						PubF.DrawSimpleTexture(TexHI_info1_style_sign,125,top+7);
						if (gHORFoot[gCurHORNo] == 1) PubF.DrawSimpleTexture(TexHI_info1_style_sign_half,151,top+7);
						break;
					case (2):
						PubF.DrawSimpleTexture(TexHI_info1_style_sign,151,top+7);
						if (gHORFoot[gCurHORNo] == 1) PubF.DrawSimpleTexture(TexHI_info1_style_sign_half,177,top+7);
						break;
					case (3):
						PubF.DrawSimpleTexture(TexHI_info1_style_sign,177,top+7);
						if (gHORFoot[gCurHORNo] == 1) PubF.DrawSimpleTexture(TexHI_info1_style_sign_half,203,top+7);
						break;
					case (4):
						PubF.DrawSimpleTexture(TexHI_info1_style_sign,203,top+7);
						if (gHORFoot[gCurHORNo] == 1) PubF.DrawSimpleTexture(TexHI_info1_style_sign_half,177,top+7);
						break;
				}
				
				top += 35;
			}
			
			// The positive check keeps the division below from using zero seconds.
			if(gHORTrainSecond[gCurHORNo]>0){
				// Divides the seconds PubF.DateBetweenToSecond returns for now and the finish time
				// by the full training length. If it returns 150 for a 600-second training,
				// progress is 0.25 and the bar is drawn at 0.75 of its width.
				progress = PubF.DateBetweenToSecond(System.DateTime.Now,PubF.StrToDate(gHORTrainFinishTime[gCurHORNo])) * 1.0f / gHORTrainSecond[gCurHORNo];
				
				PubF.DrawSimpleTexture(TexTR_eating_bar_bg,265,70);
				PubF.DrawSimpleTexturePartial(TexTR_eating_bar,274,71,1-progress,1);
			}

		}
	}

	/// <summary>
	/// Draws one effect row when lChangeFlag is positive: an up arrow for 1 and a down arrow for
	/// any other positive value. It returns the next free y position, which is lTop+35 after
	/// drawing or lTop unchanged for 0 or negative flags.
	/// </summary>
	public virtual int DrawTrainEffect(int lChangeFlag,string lText,int lTop)
	{
		if(lChangeFlag > 0){
			PubF.DrawSimpleTexture(TexTR_train_bar,0,lTop);
			PubF.DrawText(lText,4,lTop+3,134,29,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
			
			if(lChangeFlag == 1){
				PubF.DrawSimpleTexture(TexTR_arrow_up,124,lTop-3);
			}else{
				PubF.DrawSimpleTexture(TexTR_arrow_down,124,lTop-3);
			}
			lTop+=35;
		}
		return lTop;
	}
	
	/// <summary>
	/// Clears the status and every message, then fills them from the first matching branch only, so
	/// branch order sets priority. Status 2 is set for age 10 or more or horse status 3, and status
	/// 1 for advice. If no branch matches, status is 0 and all messages stay empty.
	/// </summary>
	public static void getTrainerMsg()
	{
		int index = 0;
		
		gTrainerStatus = 0;
		
		for(index = 0 ; index < gTrainerMsg.Length ; index++) gTrainerMsg[index] = string.Empty;

		if(gHORAge[gCurHORNo]>=10){
			gTrainerStatus = 2;
			gTrainerMsg[0] = TxtF.TRM_Msg3;
		}else if(RunF.CheckHorseStatus(gHORAgeRace[gCurHORNo],gHORPeriod[gCurHORNo],gHORAge[gCurHORNo]) == 3){
			gTrainerStatus = 2;
			gTrainerMsg[0] = TxtF.TRM_Msg4;
		}else if(gHORAllowTrain[gCurHORNo]<0){
			gTrainerStatus = 1;
			gTrainerMsg[0] = TxtF.TRM_Msg5;
			gTrainerMsg[1] = TxtF.TRM_Msg1+TxtF.BTN_EatGrass;
		}else if(gHORAllowTrain[gCurHORNo]<=4){
			gTrainerStatus = 1;
			gTrainerMsg[0] = TxtF.TRM_Msg6;
			gTrainerMsg[1] = TxtF.TRM_Msg1+TxtF.BTN_Carrot;
		}else if(gHORWeight[gCurHORNo]<gHORBWeight1[gCurHORNo]-20){
			gTrainerStatus = 1;
			gTrainerMsg[0] = TxtF.TRM_Msg7;
			gTrainerMsg[1] = TxtF.TRM_Msg1+TxtF.BTN_Carrot;
		}else if(gHORWeight[gCurHORNo]>gHORBWeight2[gCurHORNo]+20){
			gTrainerStatus = 1;
			gTrainerMsg[0] = TxtF.TRM_Msg8;
			gTrainerMsg[1] = TxtF.TRM_Msg2+TxtF.BTN_GateRun;
		}else if(gHORMaxSpeed[gCurHORNo]<gHORBMaxSpeed[gCurHORNo] || gHORTopPower[gCurHORNo]<gHORBTopPower[gCurHORNo]){
			gTrainerStatus = 1;
			gTrainerMsg[0] = TxtF.TRM_Msg2+TxtF.BTN_TrainRun1;
		}else if(gHORStarting[gCurHORNo] + gHORTurnRound[gCurHORNo] + gHORControl[gCurHORNo] < 210){
			gTrainerStatus = 1;
			gTrainerMsg[0] = TxtF.TRM_Msg2+TxtF.BTN_GateRun;
		}else if(gHORMaxSpeed[gCurHORNo]==gHORBMaxSpeed[gCurHORNo] && gHORTopPower[gCurHORNo]==gHORBTopPower[gCurHORNo]){
			gTrainerStatus = 0;
			gTrainerMsg[0] = TxtF.TRM_Msg9;
			gTrainerMsg[1] = TxtF.TRM_Msg10;
		}
	}
	
	/// <summary>
	/// Both running totals move together, but only gCredits is clamped at 0, so gTempCredits can go
	/// negative. A negative argument subtracts.
	/// </summary>
	public static void AddCredit(long lCredits)
	{
		gCredits += lCredits;
		gTempCredits += lCredits;
		if(gCredits < 0) gCredits = 0;
	}
	
	/// <summary>
	/// Mirrors AddCredit with the sign reversed, including the clamp on gCredits only.
	/// </summary>
	public static void ReduceCredit(long lCredits)
	{
		gCredits -= lCredits;
		gTempCredits -= lCredits;
		if(gCredits < 0) gCredits = 0;
	}
	
	/// <summary>
	/// Rebuilds a 1-based list of cup wins, leaving slot 0 untouched, and resets the list start
	/// position to 1. gHORWinCupRace is read as two-character race numbers, so "0512" yields races
	/// 5 and 12. Each race is kept only if its grade and flag fit gHorseDetailClass.
	/// </summary>
	public static void getWinCupList()
	{
		int index = 0, raceNo = 0, raceFlag = 0, raceGrade = 0;

		gHorseCupWinCount = 0;

		for(index = 1 ; index < gHorseCupWinList.Length ; index++) gHorseCupWinList[index] = 0;
		
		gListStartNo = 1;

		for(index = 1 ; index <= PubF.Len(gHORWinCupRace[gCurHORNo]) ; index+=2){
			raceNo = (int) PubF.Val(PubF.Mid(gHORWinCupRace[gCurHORNo],index,2));
			
			raceGrade = (int) PubF.Val(ComHorseF.getRaceListValue(raceNo,6));
			raceFlag = (int) PubF.Val(ComHorseF.getRaceListValue(raceNo,7));

			if(gHorseDetailClass == 1 && raceFlag == 1 && raceGrade == 8){
				// The list holds at most Length-1 races. Further matches are dropped silently.
				if(gHorseCupWinCount < gHorseCupWinList.Length-1){
					gHorseCupWinCount++;
					gHorseCupWinList[gHorseCupWinCount] = raceNo;
				}
			}else if(gHorseDetailClass == 2 && raceGrade == 8 && raceFlag == 0){
				if(gHorseCupWinCount < gHorseCupWinList.Length-1){
					gHorseCupWinCount++;
					gHorseCupWinList[gHorseCupWinCount] = raceNo;
				}
			}else if(gHorseDetailClass == 3 && raceGrade == 7){
				if(gHorseCupWinCount < gHorseCupWinList.Length-1){
					gHorseCupWinCount++;
					gHorseCupWinList[gHorseCupWinCount] = raceNo;
				}
			}else if(gHorseDetailClass == 4 && raceGrade == 6){
				if(gHorseCupWinCount < gHorseCupWinList.Length-1){
					gHorseCupWinCount++;
					gHorseCupWinList[gHorseCupWinCount] = raceNo;
				}
			}
		}
	}
	
	/// <summary>
	/// Returns the next upgrade level's price as text, or "-" when the horse is already at the
	/// item's level cap. A current level of 2 with a cap of 4 gives level 3 and "10". Unknown item
	/// numbers, or a next level above 5, also give "-".
	/// </summary>
	public virtual string getItemCredits(int lItemNo)
	{
		int level = 0;
		string credits = "-";

		switch(lItemNo)
		{
			case 1 : 
				if(gHORHA[gCurHORNo] < gHORItemALevel[gCurHORNo]) level = gHORHA[gCurHORNo] + 1;
				break;
			case 2 : 
				if(gHORHB[gCurHORNo] < gHORItemBLevel[gCurHORNo]) level = gHORHB[gCurHORNo] + 1;
				break;
			case 3 : 
				if(gHORHC[gCurHORNo] < gHORItemCLevel[gCurHORNo]) level = gHORHC[gCurHORNo] + 1;
				break;
			case 4 : 
				if(gHORHD[gCurHORNo] < gHORItemDLevel[gCurHORNo]) level = gHORHD[gCurHORNo] + 1;
				break;
		}
		
		switch(level)
		{
			case 1 :
				credits = "2";
				break;
			case 2 :
				credits = "5";
				break;
			case 3 :
				credits = "10";
				break;
			case 4 :
				credits = "15";
				break;
			case 5 :
				credits = "20";
				break;
		}
		
		return credits;
	}
		
	/// <summary>
	/// A "-" price means no purchase. The message says the item is at the top when its cap is 5,
	/// otherwise that it cannot be upgraded. Otherwise credits are refreshed with getUserCredits
	/// before comparing, so the check uses that reloaded balance.
	/// </summary>
	public virtual void BuyItem(int lItemNo)
	{
		string creditText = string.Empty;
		long cost = 0;

		creditText = getItemCredits(lItemNo);
		if(creditText == "-"){
			if(lItemNo == 1 && gHORItemALevel[gCurHORNo] == 5) MsgBoxF.gMessage[1] = TxtF.MSG_ItemIsTop;
			else if(lItemNo == 2 && gHORItemBLevel[gCurHORNo] == 5) MsgBoxF.gMessage[1] = TxtF.MSG_ItemIsTop;
			else if(lItemNo == 3 && gHORItemCLevel[gCurHORNo] == 5) MsgBoxF.gMessage[1] = TxtF.MSG_ItemIsTop;
			else if(lItemNo == 4 && gHORItemDLevel[gCurHORNo] == 5) MsgBoxF.gMessage[1] = TxtF.MSG_ItemIsTop;
			else MsgBoxF.gMessage[1] = TxtF.MSG_NotUpgradeItem;

			MsgBoxF.gMessageMode = 1;
			MsgBoxF.gMessagePeople = 2;
		}else{
			cost = (long) PubF.Val(creditText);
			
			getUserCredits();
			
			if(cost > gCredits){
				MsgBoxF.gMessageMode = 1;
				MsgBoxF.gMessagePeople = 1;
				MsgBoxF.gMessage[1] = TxtF.MSG_NoCredit;
			}else{
				// The horse record is reloaded before the item level is incremented, so the
				// increment applies to the reloaded value that SaveHorseInfo then writes.
				getHorseFromCheckStr(gCurHORNo);
				switch(lItemNo)
				{
					case 1 : 
						gHORHA[gCurHORNo] = gHORHA[gCurHORNo] + 1;
						break;
					case 2 : 
						gHORHB[gCurHORNo] = gHORHB[gCurHORNo] + 1;
						break;
					case 3 : 
						gHORHC[gCurHORNo] = gHORHC[gCurHORNo] + 1;
						break;
					case 4 : 
						gHORHD[gCurHORNo] = gHORHD[gCurHORNo] + 1;
						break;
				}
	
				SaveHorseInfo(gCurHORNo);
				
				// The credit deduction and every save step happen only after the level change has
				// been saved. If credits are short, nothing is saved.
				ReduceCredit(cost);
				SaveUserInfo();

				ReEncodeData();
				SaveSecurityInfo();
				SaveSystemInfo();
				DataSave();
			}
		}
	}
	
	/// <summary>
	/// lUpDown 1 swaps the current horse with the previous slot, and 2 with the next slot. The
	/// caller must make sure that neighbouring index exists. Any other value only re-encodes and
	/// saves.
	/// </summary>
	public virtual void HorseMoveUpDown(int lUpDown)
	{
		string key = string.Empty;
		long checkSum = 0;

		ReEncodeData();
		
		if(lUpDown == 1){
			// Key and checksum are swapped together so each checksum stays paired with its key.
			key = gSaveHorseKey[gCurHORNo-1];
			gSaveHorseKey[gCurHORNo-1] = gSaveHorseKey[gCurHORNo];
			gSaveHorseKey[gCurHORNo] = key;
			checkSum = gSecHorseCheckSum[gCurHORNo-1];
			gSecHorseCheckSum[gCurHORNo-1] = gSecHorseCheckSum[gCurHORNo];
			gSecHorseCheckSum[gCurHORNo] = checkSum;
		}else if(lUpDown == 2){
			key = gSaveHorseKey[gCurHORNo+1];
			gSaveHorseKey[gCurHORNo+1] = gSaveHorseKey[gCurHORNo];
			gSaveHorseKey[gCurHORNo] = key;
			checkSum = gSecHorseCheckSum[gCurHORNo+1];
			gSecHorseCheckSum[gCurHORNo+1] = gSecHorseCheckSum[gCurHORNo];
			gSecHorseCheckSum[gCurHORNo] = checkSum;
		}
	
		SaveSecurityInfo();
		SaveSystemInfo();
		DataSave();
		
		// Both swapped slots are reloaded, and the selection follows the moved horse to its new
		// index before the list start is recalculated.
		if(lUpDown == 1){
			getHorseInfo(gCurHORNo);
			getHorseInfo(gCurHORNo-1);
			ChangeCurHORNo(gCurHORNo-1);
			CalHorseListStartNo();
		}else if(lUpDown == 2){
			getHorseInfo(gCurHORNo);
			getHorseInfo(gCurHORNo+1);
			ChangeCurHORNo(gCurHORNo+1);
			CalHorseListStartNo();
		}
	}
	
	/// <summary>
	/// Reloads the text tables, then picks array IDs for the language. Languages 1 and 5 share IDs,
	/// and the race list ID is always one less than the horse ID. Other language values keep the
	/// previous IDs.
	/// </summary>
	public static void ChangeLang()
	{
		TxtF.Init_Text();

		switch(PubF.gLang)
		{
			case 1 :
			case 5 :
				PubF.gHorseArrID = 1;
				PubF.gJockeyArrID = 1;
				PubF.gRaceListArrID = 0;
				break;
			case 2 :
				PubF.gHorseArrID = 2;
				PubF.gJockeyArrID = 2;
				PubF.gRaceListArrID = 1;
				break;
			case 3 :
				PubF.gHorseArrID = 3;
				PubF.gJockeyArrID = 3;
				PubF.gRaceListArrID = 2;
				break;
			case 4 :
				PubF.gHorseArrID = 4;
				PubF.gJockeyArrID = 4;
				PubF.gRaceListArrID = 3;
				break;
		}
	}

	/// <summary>
	/// Every path searched here must exist in the scene. GameObject.Find returns null otherwise,
	/// and the calls that follow would throw.
	/// </summary>
	public virtual void Prepare_Building()
	{
		GameObject source = null;
		
		if(PubF.gDisplayLevel == 0){
			GameObject.Find("PlayGround_HK_SaiTin_Building/TV07").GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Texture");
			
			GameObject.Find("PlayGround_HK_SaiTin_OutsideGround/OutSideGround02").GetComponent<Renderer>().materials[0].shader = Shader.Find ("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_OutsideGround/OutSideGround02").GetComponent<Renderer>().materials[1].shader = Shader.Find ("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_OutsideGround/OutSideGround03").GetComponent<Renderer>().materials[0].shader = Shader.Find ("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_OutsideGround/OutSideGround03").GetComponent<Renderer>().materials[1].shader = Shader.Find ("Unlit/Texture");
		}
		
		source = GameObject.Find("PlayGround_HK_SaiTin_OutsideGround/OutSideGround09");
		// The source object is renamed with a "_Source" suffix before its material is passed to
		// the others by name.
		source.name = "OutSideGround09_Source";
		if(PubF.gDisplayLevel == 0) source.GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Texture");
		SharedMaterialSameName(source,"OutSideGround10");

		source = GameObject.Find("PlayGround_HK_SaiTin_Building/no_point200MS");
		source.name = "no_point200MS_Source";
		if(PubF.gDisplayLevel == 0) source.GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Texture");
		SharedMaterialSameName(source,"no_point400MS");
		SharedMaterialSameName(source,"Range_Grass200");
		SharedMaterialSameName(source,"Range_Grass400");
	}
	
	public virtual void Prepare_Track()
	{
		GameObject source = null;
		int index = 0;
		
		source = GameObject.Find("PlayGround_HK_SaiTin_Track/Lugger_WinPoint_Grass");
		source.name = "Lugger_WinPoint_Grass_Source";
		if(PubF.gDisplayLevel == 0) source.GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Transparent");
		
		SharedMaterialSameName(source,"Lugger_WinPoint_Sand");
		SharedMaterialSameName(source,"Lugger_W_S01");
		SharedMaterialSameName(source,"Lugger_W_Sand_01");

		source = GameObject.Find("PlayGround_HK_SaiTin_Track/Track_Grass11");
		source.name = "Track_Grass11_Source";
		if(PubF.gDisplayLevel == 0){
			source.GetComponent<Renderer>().materials[0].shader = Shader.Find ("Unlit/Texture");
			source.GetComponent<Renderer>().materials[1].shader = Shader.Find ("Unlit/Texture");
		}
		
		// Names are zero-padded to two digits. Right("0"+"12",2) gives "12", and 9 gives "09", so
		// this covers Track_Grass12 to Track_Grass20.
		for(index = 12 ; index <= 20 ; index++) SharedMaterialSameName(source,"Track_Grass"+PubF.Right("0"+PubF.CStr(index),2));

		source = GameObject.Find("PlayGround_HK_SaiTin_Track/Track_Land08");
		source.name = "Track_Land08_Source";
		if(PubF.gDisplayLevel == 0){
			source.GetComponent<Renderer>().materials[0].shader = Shader.Find ("Unlit/Texture");
			source.GetComponent<Renderer>().materials[1].shader = Shader.Find ("Unlit/Texture");
		}
		
		// Shares the land material with Track_Land09 to Track_Land14.
		for(index = 9 ; index <= 14 ; index++) SharedMaterialSameName(source,"Track_Land"+PubF.Right("0"+PubF.CStr(index),2));
	}
	
	public virtual void Prepare_RestBG()
	{
		GameObject source = null;
		int index = 0;
		
		if(PubF.gDisplayLevel == 0){
			GameObject.Find("Rest_BG/Barrier03").GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Texture");
			GameObject.Find("Rest_BG/farmhouse").GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Texture");
			GameObject.Find("Rest_BG/Plane01").GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Texture");
			
			// At the lowest display level the particle system object is removed entirely.
			Destroy(GameObject.Find("Particle System"));
		}
		
		source = GameObject.Find("Rest_BG/Fences");
		source.name = "Fences_Source";
		if(PubF.gDisplayLevel == 0) source.GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Transparent");
		SharedMaterialSameName(source,"Fences01");
		
		source = GameObject.Find("Rest_BG/HVBGTreeA_28");
		source.name = "HVBGTreeA_28_Source";
		if(PubF.gDisplayLevel == 0) source.GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Transparent");
		// Inside the switch, continue skips to the next loop step, so trees 55, 60 and 73 keep
		// their own materials.
		for(index = 28 ; index <= 74 ; index++){
			switch(index){
				case 55 :
				case 60 :
				case 73 :
					continue;
			}
			SharedMaterialSameName(source,"HVBGTreeA_"+PubF.Right("0"+PubF.CStr(index),2));
		}
	}

	public virtual void Prepare_Stable()
	{
		GameObject source = null;
		
		if(PubF.gDisplayLevel == 0){
			GameObject.Find("StablesBuilding001/HorseEatsetWood").GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Texture");
			GameObject.Find("StablesGround").GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Texture");
		}
		
		source = GameObject.Find("StablesBuilding001/Barrier03");
		source.name = "Barrier03_Source";
		if(PubF.gDisplayLevel == 0) source.GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Texture");
		SharedMaterialSameName(source,"Box116");

		source = GameObject.Find("StablesBuilding001/Door01");
		// Unlike the other sources, Door01 keeps its shader at every display level.
		source.name = "Door01_Source";
		
		SharedMaterialSameName(source,"Door02");
		SharedMaterialSameName(source,"Door03");
		SharedMaterialSameName(source,"Door04");
		SharedMaterialSameName(source,"HorseEatsetWoodLine1");
		SharedMaterialSameName(source,"HorseEatsetWoodLine02");
		SharedMaterialSameName(source,"Object41");

		source = GameObject.Find("StablesBuilding001/RoomBuilding01");
		source.name = "RoomBuilding01_Source";
		if(PubF.gDisplayLevel == 0) source.GetComponent<Renderer>().materials[0].shader = Shader.Find ("Unlit/Texture");
		SharedMaterialSameName(source,"RoomBuilding02");
		
	}
	
	/// <summary>
	/// Display level 0 sizes every per-runner array for 2 entries, and other levels for 4. Each
	/// call replaces the arrays with fresh ones whose elements are null until filled.
	/// </summary>
	public virtual void Prepare_TrainingHorse()
	{
		if(PubF.gDisplayLevel == 0){
			TexHorse = new Texture2D[2];
			TexJockey = new Texture2D[2];
			TexHorseClothNo = new Texture2D[2];
			lRunHorse = new GameObject[2];
			lRunHorseRenderer = new GameObject[2];
			lRunJockey = new GameObject[2];
			lRunJockeyRenderer1 = new GameObject[2];
			lRunShadow = new GameObject[2];
		}else{
			TexHorse = new Texture2D[4];
			TexJockey = new Texture2D[4];
			TexHorseClothNo = new Texture2D[4];
			lRunHorse = new GameObject[4];
			lRunHorseRenderer = new GameObject[4];
			lRunJockey = new GameObject[4];
			lRunJockeyRenderer1 = new GameObject[4];
			lRunShadow = new GameObject[4];
		}
	}
}
