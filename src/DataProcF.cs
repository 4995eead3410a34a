/*
 * Turns server replies into game state and sends the account requests that produce them. A caller
 * sets gConnectType and puts gConnectBarInterval at 0; the next Draw_ConnectBar call runs the
 * sender for that type. The sender builds a gSep-joined payload, encodes it behind a tag and hands
 * it to NetF. Once NetF reports the reply, Draw_ConnectBar passes NetF.gNetReply to the matching
 * Result_ method. Each Result_ method splits off a status code, parses the rest into the shared
 * PubF.gArr by fixed indices, fills HorseInfoF, MsgBoxF and PubF statics, and saves. getEventList
 * and FillNewHorse read blocks of gArr at a moving index, so their field counts decide where any
 * later field sits.
 */
using System;
using UnityEngine;

public partial class DataProcF : MonoBehaviour {
	/// <summary>
	/// Handles the reply to U01. PubF.getData splits the reply into a status in gGDArr[0] and the
	/// rest in gGDArr[1]. N and R build a fresh local account with one horse, and an empty status
	/// refreshes an existing account. V, E and C only clear the coin, set gRefreshButton and show a
	/// message. Any other status touches nothing beyond gGDArr. The port block sits at 10..16 in N
	/// and R replies and at 3..9 in the empty-status reply.
	/// </summary>
	public static void Result_UserLogin(String lData) {
		int			i;
		String		lError = String.Empty;
		String		lServerMsg1 = String.Empty,lServerMsg2 = String.Empty;
		int			lHorseStart;
		double		ltempNo;
		DateTime	ltempDate = new DateTime();
		float		limitsec = 0; ;
		UnityScript.Lang.Array	lShirtArr;
		
		// gGDArr is shared PubF state that every split in this file overwrites, so both of its
		// slots are read straight after each getData call and before the next one.
		PubF.gGDArr=PubF.getData(lData,PubF.gSep);
		lData=PubF.gGDArr[1];
		lError=PubF.gGDArr[0];
		Debug.Log("lError=" + lError);
		
		// N and R share fields 1..26. From index 27, R carries the name, coin, record, champion
		// and cup fields up to 76. Then comes the same tail that N has at 27..36, so each tail
		// index in R is the N index plus 50, e.g. the blue-fire count at 27 in N is at 77 in R.
		if ((lError == "N") || (lError == "R")) {
			// Index 0 of gArr is not read in this branch; the fields start at index 1.
			PubF.gArr=PubF.getData2(lData,PubF.gSep);
			
			// Coin and every race and jockey stat are zeroed first, so a new account starts clean.
			// The upgrade branch below then overwrites them from the reply.
			HorseInfoF.gCoin 									= 0;
			// Credits are the one value in this block taken from the reply (index 1) rather than
			// zeroed; gTempCredits and gRetireHorse are cleared the same way at the end of the
			// empty-status branch.
			HorseInfoF.gCredits 							= (Int64)PubF.ArrayNum (PubF.gArr ,1);
			HorseInfoF.gTempCredits					 		= 0;
			HorseInfoF.gRetireHorse							= 0;
			HorseInfoF.gUserINT 								= 0;
			HorseInfoF.gUserG1 								= 0;
			HorseInfoF.gUserG2 								= 0;
			HorseInfoF.gUserG3 								= 0;
			HorseInfoF.gUserFirst							= 0;
			HorseInfoF.gUserSecond							= 0;
			HorseInfoF.gUserThird							= 0;
			HorseInfoF.gUserLost							= 0;
			HorseInfoF.gUserJINT 							= 0;
			HorseInfoF.gUserJG1 							= 0;
			HorseInfoF.gUserJG2 							= 0;
			HorseInfoF.gUserJG3 							= 0;
			HorseInfoF.gUserJFirst							= 0;
			HorseInfoF.gUserJSecond							= 0;
			HorseInfoF.gUserJThird							= 0;
			HorseInfoF.gUserJLost							= 0;
			// The account starts with exactly one horse, the one FillNewHorse writes into slot 1
			// further down.
			HorseInfoF.gUserNoofHorse				      =1;
			
			lServerMsg1=PubF.ArrayStr(PubF.gArr, 2,true);
			lServerMsg2=PubF.ArrayStr(PubF.gArr, 3,true);
			
			HorseInfoF.gUserID 									= (Int64)PubF.ArrayNum (PubF.gArr ,4);
			
			// Index 5 holds three ad unit IDs joined by '|'. Each getData call takes the first
			// piece and leaves the rest in lData. For 'a|b|c', gAdmobID, gFullAdmobID and
			// gRewardAdmobID get a, b and c in that order.
			lData = PubF.ArrayStr (PubF.gArr , 5,false);
			Debug.Log("lAdmobID=" + lData);
			PubF.gGDArr=PubF.getData(lData,"|");
			lData=PubF.gGDArr[1];
			PubF.gAdmobID=PubF.gGDArr[0];
			
			PubF.gGDArr=PubF.getData(lData,"|");
			lData=PubF.gGDArr[1];
			PubF.gFullAdmobID=PubF.gGDArr[0];
			
			PubF.gGDArr=PubF.getData(lData,"|");
			lData=PubF.gGDArr[1];
			PubF.gRewardAdmobID=PubF.gGDArr[0];

			// Full-screen and reward ads are requested as soon as their IDs are known; the banner
			// waits for Admob_init, which runs only after all data is saved.
			AdmobF.Admob_FullRequest(PubF.gFullAdmobID,PubF.gRewardAdmobID);
			Debug.Log("gAdmobID=" + PubF.gAdmobID);
			Debug.Log("gFullAdmobID=" + PubF.gFullAdmobID);
			Debug.Log("gRewardAdmobID=" + PubF.gRewardAdmobID);
			
			HorseInfoF.gUserRegInfoCoin 			   = (int) PubF.ArrayNum(PubF.gArr, 6);
			HorseInfoF.gUserRegFBCoin      			 = (int) PubF.ArrayNum(PubF.gArr, 7);
			HorseInfoF.gUserFirstReg       			 = (int) PubF.ArrayNum(PubF.gArr, 8);
			HorseInfoF.gPostFBGetCreditsTime 		 = (int) PubF.ArrayNum(PubF.gArr, 9);
			// The BK copy is always the parsed value plus 100, e.g. 30 gives 130; both are set
			// together here and at indices 19 of the empty-status branch.
			HorseInfoF.gPostFBGetCreditsTimeBK    = (HorseInfoF.gPostFBGetCreditsTime+100);
			
			// These ports replace whatever the senders used before. Each sender falls back to a
			// randomised default port only while its port is still 0.
			gLoginPort  					= (int) PubF.ArrayNum(PubF.gArr, 10);
			gBuyHorsePort  					= (int) PubF.ArrayNum(PubF.gArr, 11);
			gPaymentPort  					= (int) PubF.ArrayNum(PubF.gArr, 12);
			gRecordPort  						= (int) PubF.ArrayNum(PubF.gArr, 13);
			gOtherPort  						= (int) PubF.ArrayNum(PubF.gArr, 14);
			gRacingPort  						= (int) PubF.ArrayNum(PubF.gArr, 15);

			// gRacingIP is only stored here; every request sent from this file connects to
			// LangF.gSysIPAddress instead.
			gRacingIP 							= PubF.ArrayStr(PubF.gArr , 16,false);

			Debug.Log("gBuyHorsePort=" + gBuyHorsePort);
			Debug.Log("gRacingIP=" + gRacingIP);
	
			HorseInfoF.gUserLoginID                = PubF.ArrayStr (PubF.gArr , 17,false);
			HorseInfoF.gUserPWD                    = PubF.ArrayStr (PubF.gArr , 18,false);
			HorseInfoF.gUserFacebookID             = PubF.ArrayStr (PubF.gArr , 19,false);
			PubF.gInfoLink                         = PubF.ArrayStr (PubF.gArr , 20,false);
			HorseInfoF.gUserPayAmount                         = PubF.ArrayNum (PubF.gArr , 21);
			PubF.gNewInfoUpdateDate                =PubF.ArrayStr (PubF.gArr , 22,false);
			PubF.gNewEventUpdateDate               = PubF.ArrayStr (PubF.gArr , 23,false);
			PubF.gStopIOSBabi               	    = (int) PubF.ArrayNum(PubF.gArr, 24);
			PubF.gStopAndroidBabi             	  = (int) PubF.ArrayNum(PubF.gArr, 25);
			PubF.gBabiLink                         = PubF.ArrayStr (PubF.gArr , 26,false);			
			
			// Only this branch restores the account's name, coin and all race and jockey counters
			// over the zeros set above; a plain N reply keeps them at 0.
			if (lError == "R") {	//Upgrade
		
				HorseInfoF.gUserName                  =PubF.ArrayStr (PubF.gArr , 27,true);

				HorseInfoF.gCoin                              = (Int64)PubF.ArrayNum(PubF.gArr, 28);

				HorseInfoF.gUserINT                           = (Int64)PubF.ArrayNum(PubF.gArr, 29);
				HorseInfoF.gUserG1                            = (Int64)PubF.ArrayNum(PubF.gArr, 30);
				HorseInfoF.gUserG2                            = (Int64)PubF.ArrayNum(PubF.gArr, 31);
				HorseInfoF.gUserG3                            = (Int64)PubF.ArrayNum(PubF.gArr, 32);

				HorseInfoF.gUserFirst                         = (Int64)PubF.ArrayNum(PubF.gArr, 33);
				HorseInfoF.gUserSecond                      = (Int64)PubF.ArrayNum(PubF.gArr, 34);
				HorseInfoF.gUserThird                         = (Int64)PubF.ArrayNum(PubF.gArr, 35);
				HorseInfoF.gUserLost                          = (Int64)PubF.ArrayNum(PubF.gArr, 36);
				HorseInfoF.gUserJINT                         = (Int64)PubF.ArrayNum(PubF.gArr, 37);
				HorseInfoF.gUserJG1                           = (Int64)PubF.ArrayNum(PubF.gArr, 38);
				HorseInfoF.gUserJG2                           = (Int64)PubF.ArrayNum(PubF.gArr, 39);
				HorseInfoF.gUserJG3                           = (Int64)PubF.ArrayNum(PubF.gArr, 40);

				HorseInfoF.gUserJFirst                       = (Int64)PubF.ArrayNum(PubF.gArr, 41);
				HorseInfoF.gUserJSecond                    = (Int64)PubF.ArrayNum(PubF.gArr, 42);
				HorseInfoF.gUserJThird                       = (Int64)PubF.ArrayNum(PubF.gArr, 43);
				HorseInfoF.gUserJLost                        = (Int64)PubF.ArrayNum(PubF.gArr, 44);

				// Champion and cup counters are cast to int, while the race counters just above
				// are cast to Int64.
				HorseInfoF.gUserChampINT                      = (int)PubF.ArrayNum(PubF.gArr, 45);
				HorseInfoF.gUserChampG1                      = (int)PubF.ArrayNum(PubF.gArr, 46);
				HorseInfoF.gUserChampG2                      = (int)PubF.ArrayNum(PubF.gArr, 47);
				HorseInfoF.gUserChampG3                      = (int)PubF.ArrayNum(PubF.gArr, 48);

				HorseInfoF.gUserChampFirst                   =(int) PubF.ArrayNum(PubF.gArr, 49);
				HorseInfoF.gUserChampSecond                  = (int)PubF.ArrayNum(PubF.gArr, 50);
				HorseInfoF.gUserChampThird                   = (int)PubF.ArrayNum(PubF.gArr, 51);
				HorseInfoF.gUserChampLost                    = (int)PubF.ArrayNum(PubF.gArr, 52);
				HorseInfoF.gUserChampJINT                    = (int)PubF.ArrayNum(PubF.gArr, 53);
				HorseInfoF.gUserChampJG1                     = (int)PubF.ArrayNum(PubF.gArr, 54);
				HorseInfoF.gUserChampJG2                     = (int)PubF.ArrayNum(PubF.gArr, 55);
				HorseInfoF.gUserChampJG3                     = (int)PubF.ArrayNum(PubF.gArr, 56);

				HorseInfoF.gUserChampJFirst                  = (int)PubF.ArrayNum(PubF.gArr, 57);
				HorseInfoF.gUserChampJSecond                 = (int)PubF.ArrayNum(PubF.gArr, 58);
				HorseInfoF.gUserChampJThird                  = (int)PubF.ArrayNum(PubF.gArr, 59);
				HorseInfoF.gUserChampJLost                   = (int)PubF.ArrayNum(PubF.gArr, 60);
				
				HorseInfoF.gUserOldSave                       = PubF.ArrayStr (PubF.gArr , 61,false);

				// Cup start and end arrive as minutes from now. A nonzero value becomes an
				// absolute date: 90 gives now plus 90 minutes and -30 half an hour ago. A 0 leaves
				// the field empty.
				ltempNo=PubF.ArrayNum(PubF.gArr, 62);
				HorseInfoF.gUserCupChampStartDate        = String.Empty;
				if (ltempNo != 0) {
					ltempDate = DateTime.Now;
					ltempDate=ltempDate.AddMinutes(ltempNo);
					HorseInfoF.gUserCupChampStartDate        = PubF.DateToStr(ltempDate);;
				}

				ltempNo=PubF.ArrayNum(PubF.gArr, 63);
				HorseInfoF.gUserCupChampEndDate        = String.Empty;
				if (ltempNo != 0) {
					ltempDate = DateTime.Now;
					ltempDate=ltempDate.AddMinutes(ltempNo);
					HorseInfoF.gUserCupChampEndDate          = PubF.DateToStr(ltempDate);
				}
		
				HorseInfoF.gUserCupChampINT                   = (int)PubF.ArrayNum(PubF.gArr, 64);
				HorseInfoF.gUserCupChampG1                   = (int)PubF.ArrayNum(PubF.gArr, 65);
				HorseInfoF.gUserCupChampG2                   = (int)PubF.ArrayNum(PubF.gArr, 66);
				HorseInfoF.gUserCupChampG3                   = (int)PubF.ArrayNum(PubF.gArr, 67);
				HorseInfoF.gUserCupChampCurTotal             = (int)PubF.ArrayNum(PubF.gArr, 68);
				HorseInfoF.gUserCupChampStr                  = PubF.ArrayStr (PubF.gArr , 69, false);
				HorseInfoF.gUserCupChampJINT                 = (int)PubF.ArrayNum(PubF.gArr, 70);
				HorseInfoF.gUserCupChampJG1                  = (int)PubF.ArrayNum(PubF.gArr, 71);
				HorseInfoF.gUserCupChampJG2                  = (int)PubF.ArrayNum(PubF.gArr, 72);
				HorseInfoF.gUserCupChampJG3                  = (int)PubF.ArrayNum(PubF.gArr, 73);
				HorseInfoF.gUserCupChampCurJTotal            = (int)PubF.ArrayNum(PubF.gArr, 74);
				HorseInfoF.gUserCupChampJStr                 = PubF.ArrayStr (PubF.gArr , 75, false);
				HorseInfoF.gUserLOCID                         = (int) PubF.ArrayNum(PubF.gArr, 76);
				// A location ID above 0 chooses the language from the location, applies it and
				// saves the setting at once; 0 or less keeps the current language.
				if (HorseInfoF.gUserLOCID > 0) {
					PubF.gLang=HorseInfoF.getLocationLang(HorseInfoF.gUserLOCID);
					HorseInfoF.ChangeLang();
					HorseInfoF.SaveSetting();
				}
				HorseInfoF.gBlueFireNoofHorse        = (int) PubF.ArrayNum(PubF.gArr, 77);

				// limitsec is seconds from now with no zero case: 0 makes the date the moment of
				// login, 3600 one hour later.
				limitsec=(float)PubF.ArrayNum(PubF.gArr, 78);
				
				HorseInfoF.gUserUSR_AdvToHorseDate=PubF.DateToStr(DateTime.Now.AddSeconds(limitsec));

				HorseInfoF.gUserFirstHorse	         = (int) PubF.ArrayNum(PubF.gArr, 79);
				Debug.Log("HorseInfoF.gUserFirstHorse=" + HorseInfoF.gUserFirstHorse.ToString());

				// Five PEV values and two end dates follow the first-horse flag, in the same order
				// in every login reply.
				HorseInfoF.gPEV_PayHorse1               = (int) PubF.ArrayNum(PubF.gArr, 80);
				HorseInfoF.gPEV_PayHorse2               = (int) PubF.ArrayNum(PubF.gArr, 81);
				HorseInfoF.gPEV_BuyHorse1               = (int) PubF.ArrayNum(PubF.gArr, 82);
				HorseInfoF.gPEV_BuyHorse2               = (int) PubF.ArrayNum(PubF.gArr, 83);
				HorseInfoF.gPEV_BuyHorse3               = (int) PubF.ArrayNum(PubF.gArr, 84);

				// These end dates use seconds, not the minutes of the cup dates. For example,
				// 86400 gives one day ahead, and 0 gives an empty string.
				ltempNo=PubF.ArrayNum(PubF.gArr, 85);
				HorseInfoF.gPEV_PayHorse_EndDate        = String.Empty;
				if (ltempNo != 0) {
					ltempDate = DateTime.Now;
					ltempDate=ltempDate.AddSeconds(ltempNo);
					HorseInfoF.gPEV_PayHorse_EndDate        = PubF.DateToStr(ltempDate);; 
				}

				ltempNo=PubF.ArrayNum(PubF.gArr, 86);
				HorseInfoF.gPEV_BuyHorse_EndDate        = String.Empty;
				if (ltempNo != 0) {
					ltempDate = DateTime.Now;
					ltempDate=ltempDate.AddSeconds(ltempNo);
					HorseInfoF.gPEV_BuyHorse_EndDate        = PubF.DateToStr(ltempDate);; 
				}

				// getEventList reads the event list starting at this index, 87 for an upgrade and
				// 37 for a new account. The index it returns is passed to FillNewHorse to build
				// horse 1 from gArr.
				lHorseStart = getEventList(87);

				FillNewHorse(PubF.gArr, lHorseStart, 1);
			} else {
				HorseInfoF.gBlueFireNoofHorse        = (int) PubF.ArrayNum(PubF.gArr, 27);

				limitsec=(float)PubF.ArrayNum(PubF.gArr, 28);
				
				HorseInfoF.gUserUSR_AdvToHorseDate=PubF.DateToStr(DateTime.Now.AddSeconds(limitsec));

				HorseInfoF.gUserFirstHorse	         = (int) PubF.ArrayNum(PubF.gArr, 29);
				Debug.Log("HorseInfoF.gUserFirstHorse=" + HorseInfoF.gUserFirstHorse.ToString());

				HorseInfoF.gPEV_PayHorse1               = (int) PubF.ArrayNum(PubF.gArr, 30);
				HorseInfoF.gPEV_PayHorse2               = (int) PubF.ArrayNum(PubF.gArr, 31);
				HorseInfoF.gPEV_BuyHorse1               = (int) PubF.ArrayNum(PubF.gArr, 32);
				HorseInfoF.gPEV_BuyHorse2               = (int) PubF.ArrayNum(PubF.gArr, 33);
				HorseInfoF.gPEV_BuyHorse3               = (int) PubF.ArrayNum(PubF.gArr, 34);
				ltempNo=PubF.ArrayNum(PubF.gArr, 35);
				HorseInfoF.gPEV_PayHorse_EndDate        = String.Empty;
				if (ltempNo != 0) {
					ltempDate = DateTime.Now;
					ltempDate=ltempDate.AddSeconds(ltempNo);
					HorseInfoF.gPEV_PayHorse_EndDate        = PubF.DateToStr(ltempDate);; 
				}

				ltempNo=PubF.ArrayNum(PubF.gArr, 36);
				HorseInfoF.gPEV_BuyHorse_EndDate        = String.Empty;
				if (ltempNo != 0) {
					ltempDate = DateTime.Now;
					ltempDate=ltempDate.AddSeconds(ltempNo);
					HorseInfoF.gPEV_BuyHorse_EndDate        = PubF.DateToStr(ltempDate);; 
				}

				lHorseStart = getEventList(37);

				FillNewHorse(PubF.gArr, lHorseStart, 1);
			}
			Debug.Log("HorseInfoF.gUserUSR_AdvToHorseDate=" + HorseInfoF.gUserUSR_AdvToHorseDate);

			// RandomShirt returns twelve values joined by gSep: a style and three colours each for
			// cap, body and sleeves, in the order assigned below. A new account always gets a
			// random shirt, while the empty-status branch draws one only when all twelve fields
			// are 0.
			lShirtArr=PubF.getData2(ComHorseF.RandomShirt(),PubF.gSep);
			HorseInfoF.gUserCapStyle = (int) PubF.ArrayNum(lShirtArr, 0);
			HorseInfoF.gUserCapColour0 = (int) PubF.ArrayNum(lShirtArr, 1);
			HorseInfoF.gUserCapColour1 = (int) PubF.ArrayNum(lShirtArr, 2);
			HorseInfoF.gUserCapColour2 = (int) PubF.ArrayNum(lShirtArr, 3);
			HorseInfoF.gUserBodyStyle = (int) PubF.ArrayNum(lShirtArr, 4);
			HorseInfoF.gUserBodyColour0 = (int) PubF.ArrayNum(lShirtArr, 5);
			HorseInfoF.gUserBodyColour1 = (int) PubF.ArrayNum(lShirtArr, 6);
			HorseInfoF.gUserBodyColour2 = (int) PubF.ArrayNum(lShirtArr, 7);
			HorseInfoF.gUserSleeveStyle = (int) PubF.ArrayNum(lShirtArr, 8);
			HorseInfoF.gUserSleeveColour0 = (int) PubF.ArrayNum(lShirtArr, 9);
			HorseInfoF.gUserSleeveColour1 = (int) PubF.ArrayNum(lShirtArr, 10);
			HorseInfoF.gUserSleeveColour2 = (int) PubF.ArrayNum(lShirtArr, 11);
			
			// gUserPrepareShirt is set to true whenever a random shirt is assigned, here and in
			// the empty-status branch.
			HorseInfoF.gUserPrepareShirt = true;
			
			// Saves run only after every field is set. The order is the record string, then horse
			// 1 made current and saved, then the blue-fire pick, then user, security and system
			// info, with DataSave last. AddReplyHorse and the empty-status branch use the same
			// order from SaveUserInfo through ReEncodeData to DataSave.
			HorseInfoF.SaveUserRecordStr();

			HorseInfoF.ChangeCurHORNo(1);
			HorseInfoF.CalHorseListStartNo();
			HorseInfoF.SaveHorseInfo(1);
			
			HorseInfoF.RandomBlueFireHorse();
			
			HorseInfoF.SaveUserInfo();
			
			HorseInfoF.ReEncodeData();
			
			HorseInfoF.SaveSecurityInfo();
			HorseInfoF.SaveSystemInfo();
			
			HorseInfoF.DataSave();
			
			// gCurHORNo is 1 at this point because ChangeCurHORNo(1) ran above, so the champion
			// check looks at the horse just created.
			HorseInfoF.gHorseChamp=HorseInfoF.CheckHorseChamp(HorseInfoF.gCurHORNo);
			
			HorseInfoF.gRefreshButton = false;
			
			MsgBoxF.gMessageMode=1;
			MsgBoxF.gMessagePeople=1;
			MsgBoxF.gMessage[1]= TxtF.MSG_NewUser1;
			MsgBoxF.gMessage[2]= TxtF.MSG_NewUser2;
  		if (lServerMsg1 != String.Empty) MsgBoxF.gMessage[3] = lServerMsg1;
			if (lServerMsg2 != String.Empty) MsgBoxF.gMessage[4] = lServerMsg2;

			
			// Banner setup comes last, after the data is saved, and uses the first ID split out of
			// index 5.
			AdmobF.Admob_init(PubF.gAdmobID);
			AdmobF.Admob_createBanner(1);
			AdmobF.Admob_showBanner();
			
			HorseInfoF.ScheduleNotification();
		}	else if (lError == "") {
			String lBuyTrainRndNo, lBuyExtendRndNo, lBuyFireRndNo;

			HorseInfoF.getUserCredits();
			
			PubF.gArr=PubF.getData2(lData,PubF.gSep);

			// Here index 1 is the coin, whereas N and R read credits from index 1 and zero the
			// coin.
			HorseInfoF.gCoin 		= 	(Int64)PubF.ArrayNum (PubF.gArr , 1);

			Int64 tAddCredits = (Int64)PubF.ArrayNum (PubF.gArr , 2);

			// Ports and the racing IP sit at 3..9 here, seven places earlier than in the N and R
			// reply.
			gLoginPort  					= (int) PubF.ArrayNum(PubF.gArr, 3);
			gBuyHorsePort  					= (int) PubF.ArrayNum(PubF.gArr, 4);
			gPaymentPort  					= (int) PubF.ArrayNum(PubF.gArr, 5);
			gRecordPort  						= (int) PubF.ArrayNum(PubF.gArr, 6);
			gOtherPort  						= (int) PubF.ArrayNum(PubF.gArr, 7);
			gRacingPort  						= (int) PubF.ArrayNum(PubF.gArr, 8);

			gRacingIP 							= PubF.ArrayStr(PubF.gArr , 9,false);

			Debug.Log("gBuyHorsePort=" + gBuyHorsePort);
			Debug.Log("gRacingIP=" + gRacingIP);	
			
			// The two ranks at 10 and 11 are read only in this branch.
			HorseInfoF.gUserRank 		=  	(Int64)PubF.ArrayNum(PubF.gArr , 10);
			HorseInfoF.gUserJRank 		=  	(Int64)PubF.ArrayNum(PubF.gArr , 11);
			HorseInfoF.gUserID 			= 	(Int64)PubF.ArrayNum (PubF.gArr ,12);
			lServerMsg1		        = 	PubF.ArrayStr (PubF.gArr , 13,true);
			lServerMsg2		        = 	PubF.ArrayStr (PubF.gArr , 14,true);
			
			lData = PubF.ArrayStr (PubF.gArr , 15,false);
			Debug.Log("lAdmobID=" + lData);
			PubF.gGDArr=PubF.getData(lData,"|");
			lData=PubF.gGDArr[1];
			PubF.gAdmobID=PubF.gGDArr[0];
			
			PubF.gGDArr=PubF.getData(lData,"|");
			lData=PubF.gGDArr[1];
			PubF.gFullAdmobID=PubF.gGDArr[0];
			
			PubF.gGDArr=PubF.getData(lData,"|");
			lData=PubF.gGDArr[1];
			PubF.gRewardAdmobID=PubF.gGDArr[0];

			AdmobF.Admob_FullRequest(PubF.gFullAdmobID,PubF.gRewardAdmobID);
			Debug.Log("gAdmobID=" + PubF.gAdmobID);
			Debug.Log("gFullAdmobID=" + PubF.gFullAdmobID);
			Debug.Log("gRewardAdmobID=" + PubF.gRewardAdmobID);
			
			// Indices 16..19 carry the same four values as 6..9 of the N and R reply, ten places
			// later.
			HorseInfoF.gUserRegInfoCoin 			   = (int) PubF.ArrayNum(PubF.gArr, 16);
			HorseInfoF.gUserRegFBCoin      			 = (int) PubF.ArrayNum(PubF.gArr, 17);
			HorseInfoF.gUserFirstReg       			 = (int) PubF.ArrayNum(PubF.gArr, 18);
			HorseInfoF.gPostFBGetCreditsTime 		 = (int) PubF.ArrayNum(PubF.gArr, 19);
			HorseInfoF.gPostFBGetCreditsTimeBK    = (HorseInfoF.gPostFBGetCreditsTime+100);

			// Only champion counters come from the reply here. The race counters gUserINT through
			// gUserJLost keep their stored local values, and those are what SendRaceResult sends.
			HorseInfoF.gUserChampINT 				= (int) PubF.ArrayNum(PubF.gArr, 20);
			HorseInfoF.gUserChampG1 				= (int) PubF.ArrayNum(PubF.gArr, 21);
			HorseInfoF.gUserChampG2 				= (int) PubF.ArrayNum(PubF.gArr, 22);
			HorseInfoF.gUserChampG3 				= (int) PubF.ArrayNum(PubF.gArr, 23);
			 
			HorseInfoF.gUserChampFirst				= (int) PubF.ArrayNum(PubF.gArr, 24);
			HorseInfoF.gUserChampSecond				= (int) PubF.ArrayNum(PubF.gArr, 25);
			HorseInfoF.gUserChampThird				= (int) PubF.ArrayNum(PubF.gArr, 26);
			HorseInfoF.gUserChampLost				= (int) PubF.ArrayNum(PubF.gArr, 27);
			HorseInfoF.gUserChampJINT				= (int) PubF.ArrayNum(PubF.gArr, 28);
			HorseInfoF.gUserChampJG1				= (int) PubF.ArrayNum(PubF.gArr, 29);
			HorseInfoF.gUserChampJG2				= (int) PubF.ArrayNum(PubF.gArr, 30);
			HorseInfoF.gUserChampJG3				= (int) PubF.ArrayNum(PubF.gArr, 31);
			
			HorseInfoF.gUserChampJFirst				= (int) PubF.ArrayNum(PubF.gArr, 32);
			HorseInfoF.gUserChampJSecond			= (int) PubF.ArrayNum(PubF.gArr, 33);
			HorseInfoF.gUserChampJThird				= (int) PubF.ArrayNum(PubF.gArr, 34);
			HorseInfoF.gUserChampJLost				= (int) PubF.ArrayNum(PubF.gArr, 35);

			// Login ID, password and Facebook ID at 36..38 overwrite the local values on every
			// login.
			HorseInfoF.gUserLoginID                = PubF.ArrayStr (PubF.gArr , 36,false);
			HorseInfoF.gUserPWD                    = PubF.ArrayStr (PubF.gArr , 37,false);
			HorseInfoF.gUserFacebookID             = PubF.ArrayStr (PubF.gArr , 38,false);
			PubF.gInfoLink                         = PubF.ArrayStr (PubF.gArr , 39,false);
			HorseInfoF.gUserPayAmount                         = PubF.ArrayNum (PubF.gArr , 40);
			
			PubF.gNewInfoUpdateDate                =PubF.ArrayStr (PubF.gArr , 41,false);
			PubF.gNewEventUpdateDate               = PubF.ArrayStr (PubF.gArr , 42,false);
			PubF.gStopIOSBabi               	    = (int) PubF.ArrayNum(PubF.gArr, 43);
			PubF.gStopAndroidBabi             	  = (int) PubF.ArrayNum(PubF.gArr, 44);
			PubF.gBabiLink                         = PubF.ArrayStr (PubF.gArr , 45,false);
	
			// The offer and gift times test > 0, so a negative minute count also leaves them
			// empty. The cup dates below test != 0, so a negative count there becomes a past date.
			ltempNo=PubF.ArrayNum(PubF.gArr, 46);
			HorseInfoF.gOfferX3Time        = String.Empty;
			if (ltempNo > 0) {
				ltempDate = DateTime.Now;
				ltempDate=ltempDate.AddMinutes(ltempNo);
				HorseInfoF.gOfferX3Time        = PubF.DateToStr(ltempDate);; 
			}
			
			ltempNo=PubF.ArrayNum(PubF.gArr, 47);
			HorseInfoF.gHorseGiftTime        = String.Empty;
			if (ltempNo > 0) {
				ltempDate = DateTime.Now;
				ltempDate=ltempDate.AddMinutes(ltempNo);
				HorseInfoF.gHorseGiftTime        = PubF.DateToStr(ltempDate);; 
			}
			
			HorseInfoF.gHorseGiftNo          = (int) PubF.ArrayNum(PubF.gArr, 48);

			ltempNo=PubF.ArrayNum(PubF.gArr, 49);
			
			HorseInfoF.gUserCupChampStartDate        = String.Empty;
			if (ltempNo != 0) {
				ltempDate = DateTime.Now;
				ltempDate=ltempDate.AddMinutes(ltempNo);
				HorseInfoF.gUserCupChampStartDate        = PubF.DateToStr(ltempDate);;
			}

			ltempNo=PubF.ArrayNum(PubF.gArr, 50);
			HorseInfoF.gUserCupChampEndDate        = String.Empty;
			if (ltempNo != 0) {
				ltempDate = DateTime.Now;
				ltempDate=ltempDate.AddMinutes(ltempNo);
				HorseInfoF.gUserCupChampEndDate          = PubF.DateToStr(ltempDate);;
			}
	
			HorseInfoF.gUserCupChampINT                   = (int)PubF.ArrayNum(PubF.gArr, 51);
			HorseInfoF.gUserCupChampG1                    = (int)PubF.ArrayNum(PubF.gArr, 52);
			HorseInfoF.gUserCupChampG2                    = (int)PubF.ArrayNum(PubF.gArr, 53);
			HorseInfoF.gUserCupChampG3                    = (int)PubF.ArrayNum(PubF.gArr, 54);
			HorseInfoF.gUserCupChampCurTotal              = (int)PubF.ArrayNum(PubF.gArr, 55);
			HorseInfoF.gUserCupChampStr                   = PubF.ArrayStr (PubF.gArr , 56, false);
			HorseInfoF.gUserCupChampJINT                  = (int)PubF.ArrayNum(PubF.gArr, 57);
			HorseInfoF.gUserCupChampJG1                   = (int)PubF.ArrayNum(PubF.gArr, 58);
			HorseInfoF.gUserCupChampJG2                   = (int)PubF.ArrayNum(PubF.gArr, 59);
			HorseInfoF.gUserCupChampJG3                   = (int)PubF.ArrayNum(PubF.gArr, 60);
			HorseInfoF.gUserCupChampCurJTotal             = (int)PubF.ArrayNum(PubF.gArr, 61);
			HorseInfoF.gUserCupChampJStr                  = PubF.ArrayStr (PubF.gArr , 62, false);

			// Same location rule as in the upgrade branch: only an ID above 0 changes and saves
			// the language.
			HorseInfoF.gUserLOCID                         = (int) PubF.ArrayNum(PubF.gArr, 63);
			
			if (HorseInfoF.gUserLOCID > 0) {
				PubF.gLang=HorseInfoF.getLocationLang(HorseInfoF.gUserLOCID);
				HorseInfoF.ChangeLang();
				HorseInfoF.SaveSetting();
			}
			
			// The three RndNo strings are held until after DataSave and are then passed to
			// ConfirmPaidSpec.
			lBuyTrainRndNo=PubF.ArrayStr(PubF.gArr, 64,false);		//Buy Train Horse RndName
			lBuyExtendRndNo=PubF.ArrayStr(PubF.gArr, 65,false);		//Buy Extend Horse RndName
			lBuyFireRndNo=PubF.ArrayStr(PubF.gArr, 66,false);		//Buy Blue Fire RndName
			Debug.Log("lBuyTrainRndNo=" + lBuyTrainRndNo);
			Debug.Log("lBuyExtendRndNo=" + lBuyExtendRndNo);
			Debug.Log("lBuyFireRndNo=" + lBuyFireRndNo);
			
			HorseInfoF.gBlueFireNoofHorse        = (int) PubF.ArrayNum(PubF.gArr, 67);
			Debug.Log("HorseInfoF.gBlueFireNoofHorse=" + HorseInfoF.gBlueFireNoofHorse.ToString());
			
			limitsec=(float)PubF.ArrayNum(PubF.gArr, 68);
			HorseInfoF.gUserUSR_AdvToHorseDate=PubF.DateToStr(DateTime.Now.AddSeconds(limitsec));
			Debug.Log("HorseInfoF.gUserUSR_AdvToHorseDate=" + HorseInfoF.gUserUSR_AdvToHorseDate.ToString());
			
			HorseInfoF.gUserFirstHorse	         = (int) PubF.ArrayNum(PubF.gArr, 69);

			HorseInfoF.gPEV_PayHorse1               = (int) PubF.ArrayNum(PubF.gArr, 70);
			HorseInfoF.gPEV_PayHorse2               = (int) PubF.ArrayNum(PubF.gArr, 71);
			HorseInfoF.gPEV_BuyHorse1               = (int) PubF.ArrayNum(PubF.gArr, 72);
			HorseInfoF.gPEV_BuyHorse2               = (int) PubF.ArrayNum(PubF.gArr, 73);
			HorseInfoF.gPEV_BuyHorse3               = (int) PubF.ArrayNum(PubF.gArr, 74);

			// Same seconds-based end dates as the N and R tail at 35/36 and 85/86.
			ltempNo=PubF.ArrayNum(PubF.gArr, 75);
			HorseInfoF.gPEV_PayHorse_EndDate        = String.Empty;
			if (ltempNo != 0) {
				ltempDate = DateTime.Now;
				ltempDate=ltempDate.AddSeconds(ltempNo);
				HorseInfoF.gPEV_PayHorse_EndDate        = PubF.DateToStr(ltempDate);; 
			}

			ltempNo=PubF.ArrayNum(PubF.gArr, 76);
			HorseInfoF.gPEV_BuyHorse_EndDate        = String.Empty;
			if (ltempNo != 0) {
				ltempDate = DateTime.Now;
				ltempDate=ltempDate.AddSeconds(ltempNo);
				HorseInfoF.gPEV_BuyHorse_EndDate        = PubF.DateToStr(ltempDate);; 
			}
			
			Debug.Log("HorseInfoF.gUserFirstHorse=" + HorseInfoF.gUserFirstHorse.ToString());
			Debug.Log("HorseInfoF.gPEV_PayHorse1=" + HorseInfoF.gPEV_PayHorse1.ToString());
			Debug.Log("HorseInfoF.gPEV_PayHorse2=" + HorseInfoF.gPEV_PayHorse2.ToString());
			Debug.Log("HorseInfoF.gPEV_PayHorse_EndDate=" + HorseInfoF.gPEV_PayHorse_EndDate);

			lHorseStart = getEventList(77);			
			
			// Temp credits and the retired-horse count are then cleared, as in the new-account
			// path.
			HorseInfoF.AddCredit(tAddCredits);
			HorseInfoF.gTempCredits = 0;
			HorseInfoF.gRetireHorse = 0;
			
			// Twelve zero shirt fields count as no shirt and are replaced with a random one; any
			// nonzero field keeps the stored shirt.
			if (HorseInfoF.gUserCapStyle == 0 && HorseInfoF.gUserCapColour0 == 0 && HorseInfoF.gUserCapColour1 == 0 && HorseInfoF.gUserCapColour2 == 0 && HorseInfoF.gUserBodyStyle == 0 && HorseInfoF.gUserBodyColour0 == 0 && HorseInfoF.gUserBodyColour1 == 0 && HorseInfoF.gUserBodyColour2 == 0 && HorseInfoF.gUserSleeveStyle == 0 && HorseInfoF.gUserSleeveColour0 == 0 && HorseInfoF.gUserSleeveColour1 == 0 && HorseInfoF.gUserSleeveColour2 == 0) {
				lShirtArr=PubF.getData2(ComHorseF.RandomShirt(),PubF.gSep);
				HorseInfoF.gUserCapStyle = (int) PubF.ArrayNum(lShirtArr, 0);
				HorseInfoF.gUserCapColour0 = (int) PubF.ArrayNum(lShirtArr, 1);
				HorseInfoF.gUserCapColour1 = (int) PubF.ArrayNum(lShirtArr, 2);
				HorseInfoF.gUserCapColour2 = (int) PubF.ArrayNum(lShirtArr, 3);
				HorseInfoF.gUserBodyStyle = (int) PubF.ArrayNum(lShirtArr, 4);
				HorseInfoF.gUserBodyColour0 = (int) PubF.ArrayNum(lShirtArr, 5);
				HorseInfoF.gUserBodyColour1 = (int) PubF.ArrayNum(lShirtArr, 6);
				HorseInfoF.gUserBodyColour2 = (int) PubF.ArrayNum(lShirtArr, 7);
				HorseInfoF.gUserSleeveStyle = (int) PubF.ArrayNum(lShirtArr, 8);
				HorseInfoF.gUserSleeveColour0 = (int) PubF.ArrayNum(lShirtArr, 9);
				HorseInfoF.gUserSleeveColour1 = (int) PubF.ArrayNum(lShirtArr, 10);
				HorseInfoF.gUserSleeveColour2 = (int) PubF.ArrayNum(lShirtArr, 11);
				
				HorseInfoF.gUserPrepareShirt = true;
			}
			// Records flagged 1 in the update arrays are saved one by one and their flags reset to
			// 0. Both loops run from 1 to Length-1, so slot 0 is never visited.
			for(i=1;i<=HorseInfoF.gUserJRaceTime.Length-1;i++) if (HorseInfoF.gUserJRaceTimeUpdate[i] == 1) {
				HorseInfoF.gUserJRaceTimeUpdate[i] = 0;
				HorseInfoF.SaveUserJRecord(i, false);
			}

			for(i=1;i<=HorseInfoF.gUserRaceTime.Length-1;i++) if (HorseInfoF.gUserRaceTimeUpdate[i] == 1) {
				HorseInfoF.gUserRaceTimeUpdate[i] = 0;
				HorseInfoF.SaveUserRecord(i, false);
			}
			
			// From RandomBlueFireHorse to DataSave this tail matches the new-account branch,
			// without its horse-1 steps.
			HorseInfoF.RandomBlueFireHorse();
			
			HorseInfoF.SaveUserInfo();
			
			HorseInfoF.ReEncodeData();
						
			HorseInfoF.SaveSecurityInfo();
			HorseInfoF.SaveSystemInfo();
		
			HorseInfoF.DataSave();
			// ConfirmPaidSpec runs only after DataSave, with the three strings read at 64..66.
			HorseInfoF.ConfirmPaidSpec(lBuyTrainRndNo, lBuyExtendRndNo, lBuyFireRndNo);
			
			HorseInfoF.gRefreshButton = false;
			HorseInfoF.gHorseChamp=HorseInfoF.CheckHorseChamp(HorseInfoF.gCurHORNo);
			
			if (lServerMsg1 != String.Empty) {
				MsgBoxF.gMessageMode=1;
				MsgBoxF.gMessagePeople=1;
				MsgBoxF.gMessage[1]= lServerMsg1;
			}
  		if (lServerMsg2 != String.Empty) MsgBoxF.gMessage[2] = lServerMsg2;
			
			// The banner uses the first ID split out of index 15.
			AdmobF.Admob_init(PubF.gAdmobID);
			AdmobF.Admob_createBanner(1);
			AdmobF.Admob_showBanner();
			
			HorseInfoF.ScheduleNotification();
		} else if (lError == "V") {	//Version Control
			HorseInfoF.gRefreshButton = true;
			HorseInfoF.gCoin = 0;

			PubF.gArr=PubF.getData2(lData,PubF.gSep);
			
			object lVerMsg = PubF.ArrayStr(PubF.gArr, 0,true);
			object lVerNo = PubF.ArrayStr(PubF.gArr, 1,true);
			
			MsgBoxF.gMessageMode=1;
			MsgBoxF.gMessagePeople=1;
			MsgBoxF.gMessage[1]= lVerMsg + " (ver. " + lVerNo + ")";
			
			HorseInfoF.gGetVersion = true;
		} else if (lError == "E") {
			HorseInfoF.gRefreshButton = true;
			HorseInfoF.gCoin = 0;
			PubF.gArr=PubF.getData2(lData,PubF.gSep);
			object lErrCode = PubF.ArrayStr(PubF.gArr, 0,false);

			// Equals here is the static object.Equals, which compares the text when both values
			// are strings.
			if (Equals(lErrCode, "B")) {
				MsgBoxF.gMessageMode=1;
				MsgBoxF.gMessagePeople=1;
				MsgBoxF.gMessage[1]= TxtF.MSG_AccountBlock;
			} else if (Equals(lErrCode, "1")) {
				MsgBoxF.gMessageMode=1;
				MsgBoxF.gMessagePeople=1;
				MsgBoxF.gMessage[1]= TxtF.MSG_SystemError;
			}
		} else if (lError == "C") {
			HorseInfoF.gRefreshButton = true;
			HorseInfoF.gCoin = 0;
			MsgBoxF.gMessageMode=1;
			MsgBoxF.gMessagePeople=1;
			MsgBoxF.gMessage[1]= TxtF.MSG_LoginFault1;
			MsgBoxF.gMessage[2]= TxtF.MSG_LoginFault2;

			Debug.Log("Login Time out");
		}
	}

	/// <summary>
	/// Draw_ConnectBar sets this to false once NetF reports the reply, before the Result_ handler
	/// runs.
	/// </summary>
	[NonSerialized]
	public static bool gShowConnectBar;

	/// <summary>
	/// 0 means the request of gConnectType has not been sent yet; Draw_ConnectBar moves it to 1 as
	/// it sends.
	/// </summary>
	[NonSerialized]
	public static int gConnectBarInterval;

	/// <summary>
	/// Tag of the request to send, matched against the send cases in Draw_ConnectBar. Any other
	/// value sends nothing, though the interval still moves to 1.
	/// </summary>
	[NonSerialized]
	public static string gConnectType = String.Empty;

	/// <summary>
	/// Milliseconds into the arrow cycle, from 0 up to below 1000, advanced only by
	/// Draw_ConnectBar2.
	/// </summary>
	[NonSerialized]
	public static float gShowConnectBarArrow;

	/// <summary>
	/// Both textures load from Resources when the class's statics are first set up;
	/// Draw_ConnectBar2 reads their width and height to centre the box.
	/// </summary>
	[NonSerialized]
	public static Texture TexTB_transfer = (Texture)Resources.Load("TB_transfer");

	[NonSerialized]
	public static Texture TexTB_transfer_arrow = (Texture)Resources.Load("TB_transfer_arrow");

	/// <summary>
	/// Ports for each request kind. While a port is 0, its sender picks a default plus a random
	/// offset and stores it; a login reply overwrites all six.
	/// </summary>
	[NonSerialized]
	public static int gLoginPort;

	[NonSerialized]
	public static int gBuyHorsePort;

	[NonSerialized]
	public static int gPaymentPort;

	[NonSerialized]
	public static int gRecordPort;

	[NonSerialized]
	public static int gOtherPort;

	[NonSerialized]
	public static int gRacingPort;

	[NonSerialized]
	public static String gRacingIP = String.Empty;

	/// <summary>
	/// Each sender stores a fresh RndStrNo here and the send time in gConnectTime before building
	/// its payload, and sends both near the end; they stay set after the call.
	/// </summary>
	[NonSerialized]
	public static String gConnectCheckKey = String.Empty;

	[NonSerialized]
	public static String gConnectTime = String.Empty;

	/// <summary>
	/// The transfer box shown while a request is out. On its first draw after a caller set
	/// gConnectBarInterval to 0 it sends the request of gConnectType; once NetF has the reply (or
	/// its time-out) the box closes and the reply goes to the Result_ of the tag that was sent.
	/// Connect types: U01 UserLogin, B01 BuyHorse, B02 BuyHorseFromGift, B03 KeyCodeToHorse,
	/// B04 AdvToHorse, U02 and U02A RefreshUser, U04 getUserGiftHorse, U05 TransferHorse,
	/// D02 SendRaceResult, P01 BuyItemPrepare, P02 BuyItemConfirm.
	/// </summary>
	public static void Draw_ConnectBar() {
		// The box is drawn on every call, before the send or the reply check, so it also shows in
		// the call that sends the request.
		Draw_ConnectBar2(RunV.gTimeElapsed);

		// Setting the interval to 1 before the switch makes the request go out once; later calls
		// only poll NetF.NetFinished until it reports the reply.
		if (gConnectBarInterval == 0) {
			gConnectBarInterval = 1;
			switch (gConnectType) {
				case "U01":		UserLogin(); break;
				case "B01":		BuyHorse(); break;
				case "B02":		BuyHorseFromGift(); break;
				case "B03":		KeyCodeToHorse(); break;
				case "B04":		AdvToHorse(); break;
				case "U02":		RefreshUser(); break;
				case "U02A":	RefreshUser(); break;
				case "U04":		getUserGiftHorse(); break;
				case "U05":		TransferHorse(); break;
				case "D02":		SendRaceResult(); break;
				case "P01":		BuyItemPrepare(); break;
				case "P02":		BuyItemConfirm(); break;
			}
		} else if (NetF.NetFinished()) {
			gShowConnectBar = false;
			switch (NetF.gNetTag) {
				case "U01":		Result_UserLogin(NetF.gNetReply); break;
				case "B01F":	Result_BuyHorse(NetF.gNetReply); break;
				case "B02":		Result_BuyHorseFromGift(NetF.gNetReply); break;
				case "B03":		Result_KeyCodeToHorse(NetF.gNetReply); break;
				case "B04":		Result_AdvToHorse(NetF.gNetReply); break;
				case "U02F":	Result_RefreshUser(NetF.gNetReply); break;
				case "U04":		Result_getUserGiftHorse(NetF.gNetReply); break;
				case "U05":		Result_TransferHorse(NetF.gNetReply); break;
				case "D02":		Result_SendRaceResult(NetF.gNetReply); break;
				case "P01C":	Result_BuyItemPrepare(NetF.gNetReply); break;
				case "P02F":	Result_BuyItemConfirm(NetF.gNetReply); break;
			}
		}
	}

	/// <summary>
	/// Draws the transfer box with its running arrows, lElapsed milliseconds on from the last draw.
	/// </summary>
	public static void Draw_ConnectBar2(float lElapsed) {
		GUI.color=Color.white;
		// The box is centred on an 860 by 640 layout with integer division, so a texture 400 wide
		// lands at x 230.
		PubF.DrawSimpleTexture (TexTB_transfer, (860-TexTB_transfer.width)/2, (640-TexTB_transfer.height)/2);
		// lElapsed is added on each call and the counter drops to 0 on reaching 1000, losing any
		// excess: 980 plus 40 gives 0, not 20.
		gShowConnectBarArrow=gShowConnectBarArrow+lElapsed;
		if (gShowConnectBarArrow>=1000) gShowConnectBarArrow=0;
		// One arrow is always drawn at x 350, and one more appears every 200 ms in 25-pixel steps.
		// At 650 there are four arrows from 350 to 425, and above 800 there are five.
		PubF.DrawSimpleTexture (TexTB_transfer_arrow, 350, 342);
		if (gShowConnectBarArrow>200) PubF.DrawSimpleTexture (TexTB_transfer_arrow, 375, 342);
		if (gShowConnectBarArrow>400) PubF.DrawSimpleTexture (TexTB_transfer_arrow, 400, 342);
		if (gShowConnectBarArrow>600) PubF.DrawSimpleTexture (TexTB_transfer_arrow, 425, 342);
		if (gShowConnectBarArrow>800) PubF.DrawSimpleTexture (TexTB_transfer_arrow, 450, 342);
		// GUI.color is reset to PubF.gDefaultColor, not to whatever it was before the call.
		GUI.color=PubF.gDefaultColor;
	}

	/// <summary>
	/// Reads the event list at lStart: a count, then for each event its number, the start and end
	/// of the birth dates it covers and its own start and end, all four in seconds from now.
	/// Returns the index after the list, where the reply goes on.
	/// </summary>
	public static int getEventList(int lStart) {
		// lNo walks gArr: the count sits at lStart and each event takes five fields after it. With
		// lStart 37 and a count of 2, the events read 38..42 and 43..47, and 48 is returned.
		int i, lCount, lNo;
		DateTime lNow = DateTime.Now;

		lNo = lStart;
		lCount = (int) PubF.ArrayNum(PubF.gArr, lNo);
		lNo++;
		// All five arrays are replaced with count+1 slots and index 0 stays at its default, so
		// loops over them run from 1. A count of 0 leaves one-slot arrays and returns lStart+1.
		HorseInfoF.gEventEvent = new int[lCount + 1];
		HorseInfoF.gEventStartDate = new String[lCount + 1];
		HorseInfoF.gEventEndDate = new String[lCount + 1];
		HorseInfoF.gEventActualStartDate = new DateTime[lCount + 1];
		HorseInfoF.gEventActualEndDate = new DateTime[lCount + 1];
		for (i = 1; i <= lCount; i++) {
			HorseInfoF.gEventEvent[i] = (int) PubF.ArrayNum(PubF.gArr, lNo);
			// All four offsets are added to the one lNow taken at entry, so every event shares the
			// same base time. The first pair is kept as formatted strings and the second as
			// DateTime values.
			HorseInfoF.gEventStartDate[i] = PubF.DateToStr(lNow.AddSeconds(PubF.ArrayNum(PubF.gArr, lNo + 1)));
			HorseInfoF.gEventEndDate[i] = PubF.DateToStr(lNow.AddSeconds(PubF.ArrayNum(PubF.gArr, lNo + 2)));
			HorseInfoF.gEventActualStartDate[i] = lNow.AddSeconds(PubF.ArrayNum(PubF.gArr, lNo + 3));
			HorseInfoF.gEventActualEndDate[i] = lNow.AddSeconds(PubF.ArrayNum(PubF.gArr, lNo + 4));
			lNo = lNo + 5;
		}
		return lNo;
	}

	/// <summary>
	/// Fills horse slot lHORNo from the horse the server sent at lArr[lStart]: catalogue number,
	/// name, grade, rating, age, sex, period, weight and its two bounds, starting, turning, temper,
	/// best and current speed, best and current top power, distance with its minimum and maximum,
	/// running method, good running methods, running position, body, hair, father, mother, train
	/// allowance and its best, foot and the birth date in seconds from now. All that a new horse
	/// has not yet earned starts at zero or empty.
	/// </summary>
	public static void FillNewHorse(UnityScript.Lang.Array lArr, int lStart, int lHORNo) {
		// Reads 31 fields, lArr[n] to lArr[n+30]; a field after the horse would start at n+31,
		// which the method does not return.
		int n = lStart;

		HorseInfoF.gHORID[lHORNo]				= (int) PubF.ArrayNum(lArr, n);
		HorseInfoF.gHORName[lHORNo]				= PubF.ArrayStr(lArr, n + 1, true);
		HorseInfoF.gHORGrade[lHORNo]			= (int) PubF.ArrayNum(lArr, n + 2);
		HorseInfoF.gHORPoint[lHORNo]			= (int) PubF.ArrayNum(lArr, n + 3);
		HorseInfoF.gHORAge[lHORNo]				= (int) PubF.ArrayNum(lArr, n + 4);
		HorseInfoF.gHORSex[lHORNo]				= PubF.ArrayStr(lArr, n + 5, false);
		HorseInfoF.gHORPeriod[lHORNo]			= PubF.ArrayStr(lArr, n + 6, false);
		HorseInfoF.gHORWeight[lHORNo]			= (int) PubF.ArrayNum(lArr, n + 7);
		HorseInfoF.gHORBWeight1[lHORNo]			= (int) PubF.ArrayNum(lArr, n + 8);
		HorseInfoF.gHORBWeight2[lHORNo]			= (int) PubF.ArrayNum(lArr, n + 9);
		HorseInfoF.gHORStarting[lHORNo]			= (int) PubF.ArrayNum(lArr, n + 10);
		HorseInfoF.gHORTurnRound[lHORNo]		= (int) PubF.ArrayNum(lArr, n + 11);
		HorseInfoF.gHORControl[lHORNo]			= (int) PubF.ArrayNum(lArr, n + 12);
		HorseInfoF.gHORBMaxSpeed[lHORNo]		= (int) PubF.ArrayNum(lArr, n + 13);
		HorseInfoF.gHORMaxSpeed[lHORNo]			= (int) PubF.ArrayNum(lArr, n + 14);
		HorseInfoF.gHORBTopPower[lHORNo]		= (int) PubF.ArrayNum(lArr, n + 15);
		HorseInfoF.gHORTopPower[lHORNo]			= (int) PubF.ArrayNum(lArr, n + 16);
		HorseInfoF.gHORDistance[lHORNo]			= (int) PubF.ArrayNum(lArr, n + 17);
		HorseInfoF.gHORMinDistance[lHORNo]		= (int) PubF.ArrayNum(lArr, n + 18);
		HorseInfoF.gHORMaxDistance[lHORNo]		= (int) PubF.ArrayNum(lArr, n + 19);
		HorseInfoF.gHORRunningMethod[lHORNo]	= (int) PubF.ArrayNum(lArr, n + 20);
		HorseInfoF.gHORGoodRM[lHORNo]			= PubF.ArrayStr(lArr, n + 21, false);
		HorseInfoF.gHORRMPos[lHORNo]			= (int) PubF.ArrayNum(lArr, n + 22);
		HorseInfoF.gHORHR[lHORNo]				= (int) PubF.ArrayNum(lArr, n + 23);
		HorseInfoF.gHORHair[lHORNo]				= (int) PubF.ArrayNum(lArr, n + 24);
		HorseInfoF.gHORFather[lHORNo]			= PubF.ArrayStr(lArr, n + 25, true);
		HorseInfoF.gHORMother[lHORNo]			= PubF.ArrayStr(lArr, n + 26, true);
		HorseInfoF.gHORAllowTrain[lHORNo]		= (int) PubF.ArrayNum(lArr, n + 27);
		HorseInfoF.gHORBAllowTrain[lHORNo]		= (int) PubF.ArrayNum(lArr, n + 28);
		HorseInfoF.gHORFoot[lHORNo]				= (int) PubF.ArrayNum(lArr, n + 29);
		// The birth date is now plus the given seconds, so a negative value places it in the past,
		// e.g. -86400 gives this time yesterday.
		HorseInfoF.gHORBornDate[lHORNo]			= PubF.DateToStr(DateTime.Now.AddSeconds(PubF.ArrayNum(lArr, n + 30)));

		// Everything from here on is reset rather than read, so filling an occupied slot wipes its
		// race record, training, items and purchase fields.
		HorseInfoF.gHORAgeRace[lHORNo]			= 0;
		HorseInfoF.gHORAgeTrain[lHORNo]			= 0;
		HorseInfoF.gHORAddMaxSpeed[lHORNo]		= 0;
		HorseInfoF.gHORAddTopPower[lHORNo]		= 0;
		HorseInfoF.gHORHA[lHORNo]				= 0;
		HorseInfoF.gHORHB[lHORNo]				= 0;
		HorseInfoF.gHORHC[lHORNo]				= 0;
		HorseInfoF.gHORHD[lHORNo]				= 0;
		HorseInfoF.gHORItemALevel[lHORNo]		= 0;
		HorseInfoF.gHORItemBLevel[lHORNo]		= 0;
		HorseInfoF.gHORItemCLevel[lHORNo]		= 0;
		HorseInfoF.gHORItemDLevel[lHORNo]		= 0;
		HorseInfoF.gHORG1[lHORNo]				= 0;
		HorseInfoF.gHORG2[lHORNo]				= 0;
		HorseInfoF.gHORG3[lHORNo]				= 0;
		HorseInfoF.gHORINT[lHORNo]				= 0;
		HorseInfoF.gHORFirst[lHORNo]			= 0;
		HorseInfoF.gHORSecond[lHORNo]			= 0;
		HorseInfoF.gHORThird[lHORNo]			= 0;
		HorseInfoF.gHORFourth[lHORNo]			= 0;
		HorseInfoF.gHORLost[lHORNo]				= 0;
		HorseInfoF.gHORCurTrain[lHORNo]			= 0;
		HorseInfoF.gHORSpecialTrain[lHORNo]		= String.Empty;
		HorseInfoF.gHORTrainFinishTime[lHORNo]	= String.Empty;
		HorseInfoF.gHORTrainSecond[lHORNo]		= 0;
		HorseInfoF.gHORWinCupRace[lHORNo]		= String.Empty;
		HorseInfoF.gHORStatus[lHORNo]			= 0;
		HorseInfoF.gHORRunDerby[lHORNo]			= 0;
		HorseInfoF.gHORisRacing[lHORNo]			= 0;
		HorseInfoF.gHORHorseChampStr1[lHORNo]	= String.Empty;
		HorseInfoF.gHORHorseChampStr2[lHORNo]	= String.Empty;
		HorseInfoF.gHORHorseChampStr3[lHORNo]	= String.Empty;
		HorseInfoF.gHORHorseChampStr4[lHORNo]	= String.Empty;
		HorseInfoF.gHORHorseChampJStr1[lHORNo]	= String.Empty;
		HorseInfoF.gHORHorseChampJStr2[lHORNo]	= String.Empty;
		HorseInfoF.gHORHorseChampJStr3[lHORNo]	= String.Empty;
		HorseInfoF.gHORHorseChampJStr4[lHORNo]	= String.Empty;
		HorseInfoF.gHORHorseChampType[lHORNo]	= 0;
		HorseInfoF.gHORHorseChampRndNo[lHORNo]	= String.Empty;
		HorseInfoF.gHORWHSNo[lHORNo]			= 0;
		HorseInfoF.gHORBuyTrainRndNo[lHORNo]	= String.Empty;
		HorseInfoF.gHORBuyExtendRndNo[lHORNo]	= String.Empty;
		HorseInfoF.gHORBuyExtendReady[lHORNo]	= 0;
		HorseInfoF.gHORBuyFireRndNo[lHORNo]		= String.Empty;
		HorseInfoF.gHORBuyFireOK[lHORNo]		= String.Empty;
		HorseInfoF.gHORBuyFireSecrityCode[lHORNo]	= String.Empty;
		HorseInfoF.gHORBuyFireReady[lHORNo]		= 0;
		HorseInfoF.gTrainChange[lHORNo]			= String.Empty;
	}

	/// <summary>
	/// The login. The server finds the account by the user ID and the device and answers with
	/// the layout Result_UserLogin reads.
	/// </summary>
	public static void UserLogin() {
		// Payload fields in order: two random fillers, version, language, device ID, device name
		// up to 50 characters, device type, a filler, user ID, location ID, a filler, check key,
		// send time and a last filler. Every field, the last one included, ends with gSep.
		String lSendData = String.Empty;

		// Each sender cuts the device identifier to 100 characters the same way and stores it in
		// PubF.gDeviceID.
		PubF.gDeviceID = PubF.Left(SystemInfo.deviceUniqueIdentifier, 100);
		gConnectCheckKey = PubF.RndStrNo();
		gConnectTime = PubF.DateToStr(DateTime.Now);

		lSendData = String.Empty;
		lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
		lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
		lSendData = lSendData + PubF.gVersion + PubF.gSep;
		lSendData = lSendData + PubF.CStr(PubF.gLang) + PubF.gSep;
		lSendData = lSendData + PubF.gDeviceID + PubF.gSep;
		lSendData = lSendData + PubF.Left(PubF.gDevice, 50) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(PubF.gDeviceType) + PubF.gSep;
		lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
		lSendData = lSendData + PubF.CStr(HorseInfoF.gUserID) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(HorseInfoF.gUserLOCID) + PubF.gSep;
		lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
		lSendData = lSendData + gConnectCheckKey + PubF.gSep;
		lSendData = lSendData + gConnectTime + PubF.gSep;
		lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
		Debug.Log("UserLogin Send Data = " + lSendData);
		// The payload is encoded as a whole; only the U01 tag and the gSep after it stay plain,
		// and gInd closes the message.
		lSendData = "U01" + PubF.gSep + PubF.EncodeStr(lSendData) + PubF.gInd;
		// The fallback adds PubF.Int of Rnd()*5 to the default, so a Rnd of 0.6 adds
		// PubF.Int(3.0). The port is stored, so later calls reuse it until a login reply replaces
		// it.
		if (gLoginPort == 0)
			gLoginPort = (int)(LangF.gDefaultLoginPort + PubF.Int(PubF.Rnd() * 5));
		// NetConnect gets 20 as its last argument here and in SendRaceResult, and 60 for the gift
		// and key-code requests.
		NetF.NetConnect(LangF.gSysIPAddress, gLoginPort, lSendData, 20);
	}

	/// <summary>
	/// Claims the selected gift horse into the stable.
	/// </summary>
	public static void BuyHorseFromGift() {
		// Payload: three fillers, version, language, device ID, device name, user ID, the gift ID
		// of the selected row, a filler, check key, send time and a filler. Unlike UserLogin, it
		// has no device type or location.
		String sStr = String.Empty;

		PubF.gDeviceID = PubF.Left(SystemInfo.deviceUniqueIdentifier, 100);
		gConnectCheckKey = PubF.RndStrNo();
		gConnectTime = PubF.DateToStr(DateTime.Now);
		sStr = String.Empty;
		sStr = sStr + PubF.RndShortStrNo() + PubF.gSep;
		sStr = sStr + PubF.RndShortStrNo() + PubF.gSep;
		sStr = sStr + PubF.RndShortStrNo() + PubF.gSep;
		sStr = sStr + PubF.gVersion + PubF.gSep;
		sStr = sStr + PubF.CStr(PubF.gLang) + PubF.gSep;
		sStr = sStr + PubF.gDeviceID + PubF.gSep;
		sStr = sStr + PubF.Left(PubF.gDevice, 50) + PubF.gSep;
		sStr = sStr + PubF.CStr(HorseInfoF.gUserID) + PubF.gSep;
		sStr = sStr + PubF.CStr(BuyHorseF.gGiftID[BuyHorseF.gSelectGift]) + PubF.gSep;
		sStr = sStr + PubF.RndShortStrNo() + PubF.gSep;
		sStr = sStr + gConnectCheckKey + PubF.gSep;
		sStr = sStr + gConnectTime + PubF.gSep;
		sStr = sStr + PubF.RndShortStrNo() + PubF.gSep;
		Debug.Log("BuyHorseFromGift Send Data = " + sStr);
		sStr = "B02" + PubF.gSep + PubF.EncodeStr(sStr) + PubF.gInd;
		// Shares gBuyHorsePort and its fallback with KeyCodeToHorse.
		if (gBuyHorsePort == 0)
			gBuyHorsePort = (int)(LangF.gDefaultBuyHorsePort + PubF.Int(PubF.Rnd() * 5));
		NetF.NetConnect(LangF.gSysIPAddress, gBuyHorsePort, sStr, 60);
	}

	/// <summary>
	/// Puts the horse of a gift or key-code reply (fields from 4) into the next stable slot and saves.
	/// </summary>
	public static void AddReplyHorse() {
		// A slot is filled only while gUserNoofHorse is below gNoofHorse. The count is raised
		// first, so the horse goes to the next 1-based slot and becomes current: with 3 of 10
		// owned it lands in slot 4. When the stable is full the horse is not stored, but the saves
		// below still run.
		if (HorseInfoF.gUserNoofHorse < HorseInfoF.gNoofHorse) {
			HorseInfoF.gUserNoofHorse++;
			FillNewHorse(PubF.gArr, 4, HorseInfoF.gUserNoofHorse);
			HorseInfoF.SaveHorseInfo(HorseInfoF.gUserNoofHorse);
			HorseInfoF.ChangeCurHORNo(HorseInfoF.gUserNoofHorse);
			HorseInfoF.CalHorseListStartNo();
		}
		HorseInfoF.SaveUserInfo();
		HorseInfoF.ReEncodeData();
		HorseInfoF.SaveSecurityInfo();
		HorseInfoF.SaveSystemInfo();
		HorseInfoF.DataSave();
	}

	/// <summary>
	/// Empty status means the gift was granted: the gift row is deleted from BuyHorseF and the
	/// horse is added. V, E and C only show a message. An E code other than B or 1 shows the gift
	/// error text.
	/// </summary>
	public static void Result_BuyHorseFromGift(String lData) {
		String sStatus = String.Empty;

		PubF.gGDArr = PubF.getData(lData, PubF.gSep);
		lData = PubF.gGDArr[1];
		sStatus = PubF.gGDArr[0];
		if (sStatus == String.Empty) {
			PubF.gArr = PubF.getData2(lData, PubF.gSep);
			// DeleteRow runs before AddReplyHorse, so the row is removed even when the stable is
			// full and the horse is not stored.
			BuyHorseF.DeleteRow();
			AddReplyHorse();
		} else if (sStatus == "V") {
			PubF.gArr = PubF.getData2(lData, PubF.gSep);
			object sVal1 = PubF.ArrayStr(PubF.gArr, 0, true);
			object sVal2 = PubF.ArrayStr(PubF.gArr, 1, true);
			MsgBoxF.gMessageMode = 1;
			MsgBoxF.gMessagePeople = 1;
			// String.Concat of the two objects gives 'text (ver. x)', the same form
			// Result_UserLogin builds with +.
			MsgBoxF.gMessage[1] = String.Concat(sVal1, " (ver. ", sVal2, ")");
			HorseInfoF.gGetVersion = true;
		} else if (sStatus == "E") {
			PubF.gArr = PubF.getData2(lData, PubF.gSep);
			object lErrCode = PubF.ArrayStr(PubF.gArr, 0, false);
			MsgBoxF.gMessageMode = 1;
			MsgBoxF.gMessagePeople = 1;
			if (Equals(lErrCode, "B")) MsgBoxF.gMessage[1] = TxtF.MSG_AccountBlock;
			else if (Equals(lErrCode, "1")) MsgBoxF.gMessage[1] = TxtF.MSG_SystemError;
			else MsgBoxF.gMessage[1] = TxtF.MSG_BuyHorseFromGiftError;
		} else if (sStatus == "C") {
			// C carries no fields, so lData is not parsed.
			Debug.Log("Connecting Time out");
			MsgBoxF.gMessageMode = 1;
			MsgBoxF.gMessagePeople = 1;
			MsgBoxF.gMessage[1] = TxtF.MSG_Disconnect;
		}
	}

	/// <summary>
	/// Turns the key code typed in BuyHorseF into a horse.
	/// </summary>
	public static void KeyCodeToHorse() {
		// The payload matches BuyHorseFromGift except that the typed key code,
		// BuyHorseF.gInputKeyCode, takes the gift ID's place, sent as typed.
		String sStr = String.Empty;

		PubF.gDeviceID = PubF.Left(SystemInfo.deviceUniqueIdentifier, 100);
		gConnectCheckKey = PubF.RndStrNo();
		gConnectTime = PubF.DateToStr(DateTime.Now);
		sStr = String.Empty;
		sStr = sStr + PubF.RndShortStrNo() + PubF.gSep;
		sStr = sStr + PubF.RndShortStrNo() + PubF.gSep;
		sStr = sStr + PubF.RndShortStrNo() + PubF.gSep;
		sStr = sStr + PubF.gVersion + PubF.gSep;
		sStr = sStr + PubF.CStr(PubF.gLang) + PubF.gSep;
		sStr = sStr + PubF.gDeviceID + PubF.gSep;
		sStr = sStr + PubF.Left(PubF.gDevice, 50) + PubF.gSep;
		sStr = sStr + PubF.CStr(HorseInfoF.gUserID) + PubF.gSep;
		sStr = sStr + BuyHorseF.gInputKeyCode + PubF.gSep;
		sStr = sStr + PubF.RndShortStrNo() + PubF.gSep;
		sStr = sStr + gConnectCheckKey + PubF.gSep;
		sStr = sStr + gConnectTime + PubF.gSep;
		sStr = sStr + PubF.RndShortStrNo() + PubF.gSep;
		Debug.Log("KeyCodeToHorse Send Data = " + sStr);
		sStr = "B03" + PubF.gSep + PubF.EncodeStr(sStr) + PubF.gInd;
		if (gBuyHorsePort == 0)
			gBuyHorsePort = (int)(LangF.gDefaultBuyHorsePort + PubF.Int(PubF.Rnd() * 5));
		NetF.NetConnect(LangF.gSysIPAddress, gBuyHorsePort, sStr, 60);
	}

	/// <summary>
	/// On success gKeyCodeToHorse is reset to 0 before the horse is added. E code 3 means the code
	/// was used, and every code other than B, 1 and 3 is reported as not found.
	/// </summary>
	public static void Result_KeyCodeToHorse(String lData) {
		String sStatus = String.Empty;

		PubF.gGDArr = PubF.getData(lData, PubF.gSep);
		lData = PubF.gGDArr[1];
		sStatus = PubF.gGDArr[0];
		if (sStatus == String.Empty) {
			PubF.gArr = PubF.getData2(lData, PubF.gSep);
			BuyHorseF.gKeyCodeToHorse = 0;
			AddReplyHorse();
		} else if (sStatus == "V") {
			PubF.gArr = PubF.getData2(lData, PubF.gSep);
			object sVal1 = PubF.ArrayStr(PubF.gArr, 0, true);
			object sVal2 = PubF.ArrayStr(PubF.gArr, 1, true);
			MsgBoxF.gMessageMode = 1;
			MsgBoxF.gMessagePeople = 1;
			MsgBoxF.gMessage[1] = String.Concat(sVal1, " (ver. ", sVal2, ")");
			HorseInfoF.gGetVersion = true;
		} else if (sStatus == "E") {
			PubF.gArr = PubF.getData2(lData, PubF.gSep);
			object lErrCode = PubF.ArrayStr(PubF.gArr, 0, false);
			MsgBoxF.gMessageMode = 1;
			MsgBoxF.gMessagePeople = 1;
			if (Equals(lErrCode, "B")) MsgBoxF.gMessage[1] = TxtF.MSG_AccountBlock;
			else if (Equals(lErrCode, "1")) MsgBoxF.gMessage[1] = TxtF.MSG_SystemError;
			else if (Equals(lErrCode, "3")) MsgBoxF.gMessage[1] = TxtF.MSG_KeyCodeUsed;
			else MsgBoxF.gMessage[1] = TxtF.MSG_KeyCodeNotFound;
		} else if (sStatus == "C") {
			Debug.Log("Connecting Time out");
			MsgBoxF.gMessageMode = 1;
			MsgBoxF.gMessagePeople = 1;
			MsgBoxF.gMessage[1] = TxtF.MSG_Disconnect;
		}
	}

	/// <summary>
	/// Sends the race result MainF left in RunV (race, horse, place, record time and jockey) with
	/// the user's race record.
	/// </summary>
	public static void SendRaceResult() {
		// After the header (two fillers, version, language, device ID and name, user ID, a filler)
		// come the five race values from RunV and a filler. Then follow the user's sixteen race
		// counters from gUserINT to gUserJLost in the order listed, the check key, the time and a
		// last filler.
		String lSendData = String.Empty;

		PubF.gDeviceID = PubF.Left(SystemInfo.deviceUniqueIdentifier, 100);
		gConnectCheckKey = PubF.RndStrNo();
		gConnectTime = PubF.DateToStr(DateTime.Now);

		lSendData = String.Empty;
		lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
		lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
		lSendData = lSendData + PubF.gVersion + PubF.gSep;
		lSendData = lSendData + PubF.CStr(PubF.gLang) + PubF.gSep;
		lSendData = lSendData + PubF.gDeviceID + PubF.gSep;
		lSendData = lSendData + PubF.Left(PubF.gDevice, 50) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(HorseInfoF.gUserID) + PubF.gSep;
		lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
		lSendData = lSendData + PubF.CStr(RunV.gRacNo) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(RunV.gResultHORID) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(RunV.gResultRunNo) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(RunV.gResultRaceTime) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(RunV.gResultJockeyID) + PubF.gSep;
		lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
		lSendData = lSendData + PubF.CStr(HorseInfoF.gUserINT) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(HorseInfoF.gUserG1) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(HorseInfoF.gUserG2) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(HorseInfoF.gUserG3) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(HorseInfoF.gUserFirst) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(HorseInfoF.gUserSecond) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(HorseInfoF.gUserThird) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(HorseInfoF.gUserLost) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(HorseInfoF.gUserJINT) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(HorseInfoF.gUserJG1) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(HorseInfoF.gUserJG2) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(HorseInfoF.gUserJG3) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(HorseInfoF.gUserJFirst) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(HorseInfoF.gUserJSecond) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(HorseInfoF.gUserJThird) + PubF.gSep;
		lSendData = lSendData + PubF.CStr(HorseInfoF.gUserJLost) + PubF.gSep;
		lSendData = lSendData + gConnectCheckKey + PubF.gSep;
		lSendData = lSendData + gConnectTime + PubF.gSep;
		lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
		Debug.Log("SendRaceResult Send Data = " + lSendData);
		lSendData = "D02" + PubF.gSep + PubF.EncodeStr(lSendData) + PubF.gInd;
		// Uses gRecordPort, which only a login reply sets; before that a randomised default is
		// chosen and kept.
		if (gRecordPort == 0)
			gRecordPort = (int)(LangF.gDefaultRecordPort + PubF.Int(PubF.Rnd() * 5));
		NetF.NetConnect(LangF.gSysIPAddress, gRecordPort, lSendData, 20);
	}

	/// <summary>
	/// A stored result lets MainF go on to the ad offer; a refused or lost one asks to send again
	/// while MainF has tries left.
	/// </summary>
	public static void Result_SendRaceResult(String lData) {
		// Empty status only sets gResultFinish and shows nothing. V only shows the version text.
		String lSuccessET = String.Empty;

		PubF.gGDArr = PubF.getData(lData, PubF.gSep);
		lData = PubF.gGDArr[1];
		lSuccessET = PubF.gGDArr[0];
		if (lSuccessET == String.Empty) {
			MainF.gResultFinish = true;
		} else if (lSuccessET == "V") {
			PubF.gArr = PubF.getData2(lData, PubF.gSep);
			object sVal1 = PubF.ArrayStr(PubF.gArr, 0, true);
			object sVal2 = PubF.ArrayStr(PubF.gArr, 1, true);
			MsgBoxF.gMessageMode = 1;
			MsgBoxF.gMessagePeople = 1;
			MsgBoxF.gMessage[1] = String.Concat(sVal1, " (ver. ", sVal2, ")");
		} else if (lSuccessET == "E") {
			PubF.gArr = PubF.getData2(lData, PubF.gSep);
			object lErrCode = PubF.ArrayStr(PubF.gArr, 0, false);
			// Retry texts use mode 2 and final texts mode 1, chosen by MainF.gSendTry5Time: 4
			// still offers a retry, 5 does not. A blocked account (code B) never gets a retry.
			MsgBoxF.gMessagePeople = 1;
			if (Equals(lErrCode, "B")) {
				MsgBoxF.gMessageMode = 1;
				MsgBoxF.gMessage[1] = TxtF.MSG_AccountBlock;
			} else if (MainF.gSendTry5Time < 5) {
				MsgBoxF.gMessageMode = 2;
				MsgBoxF.gMessage[1] = TxtF.MSG_ResultErrorRetry;
			} else {
				MsgBoxF.gMessageMode = 1;
				MsgBoxF.gMessage[1] = TxtF.MSG_ResultError;
			}
		} else if (lSuccessET == "C") {
			// A time-out follows the same retry rule as an error, with the connect-error texts
			// instead.
			Debug.Log("Connecting Time out");
			MsgBoxF.gMessagePeople = 1;
			if (MainF.gSendTry5Time < 5) {
				MsgBoxF.gMessageMode = 2;
				MsgBoxF.gMessage[1] = TxtF.MSG_ResultConnectErrorRetry;
			} else {
				MsgBoxF.gMessageMode = 1;
				MsgBoxF.gMessage[1] = TxtF.MSG_ResultConnectError;
			}
		}
	}
}
