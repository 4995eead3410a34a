using UnityEngine;

public partial class HorseInfoF : MonoBehaviour {

	/// <summary>
	/// Builds the online race profile of the current horse: player name, silks (body, sleeve and
	/// cap style with three colours each), jockey ID, then the horse's stats. Every field ends with
	/// "/", so the result always carries a trailing slash. Readers split on "/" by position, so
	/// field order is part of the format.
	/// </summary>
	public static string getOnlineHorseStr()
	{
		string getOnlineHorseStr_Ret = string.Empty;
		
		// Loads slot gCurHORNo from its check string first, so the gHOR arrays read below hold
		// that horse's current values rather than whatever slot was loaded last.
		getHorseFromCheckStr(gCurHORNo);
		// Player name and horse name pass through gStrToUTF8. A "/" inside either name would still
		// shift every later field.
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.gStrToUTF8(gUserName) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gUserBodyStyle) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gUserBodyColour0) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gUserBodyColour1) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gUserBodyColour2) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gUserSleeveStyle) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gUserSleeveColour0) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gUserSleeveColour1) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gUserSleeveColour2) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gUserCapStyle) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gUserCapColour0) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gUserCapColour1) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gUserCapColour2) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(RunV.gRaceListJockeyID) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.gStrToUTF8(gHORName[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORGrade[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORPoint[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORHR[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORHair[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORHA[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORHB[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORHC[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORHD[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORMaxSpeed[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORBMaxSpeed[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORAddMaxSpeed[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORTopPower[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORBTopPower[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORAddTopPower[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORStarting[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORControl[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORTurnRound[gCurHORNo]) + "/";
		// gHORPeriod and gHORGoodRM are concatenated directly, without CStr, unlike the fields
		// around them.
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + gHORPeriod[gCurHORNo] + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORAge[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORAgeRace[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORWeight[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORBWeight1[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORBWeight2[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORDistance[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORMinDistance[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORMaxDistance[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORG1[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORG2[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORG3[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + gHORGoodRM[gCurHORNo] + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORRunningMethod[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORRMPos[gCurHORNo]) + "/";
		getOnlineHorseStr_Ret = getOnlineHorseStr_Ret + PubF.CStr(gHORFoot[gCurHORNo]) + "/";
		
		return getOnlineHorseStr_Ret;
	}

	/// <summary>
	/// Retires the horse in slot gCurHORNo. Slots are 1-based: every later horse moves down one
	/// slot, the count drops by one, and all save files are rewritten.
	/// </summary>
	public static void RetireHorse() {
		int RetireHorse_I;

		// Slot 0 is never retired, and with no horses nothing happens.
		if ((gUserNoofHorse > 0) && (gCurHORNo > 0)) {
			// Runs from the retired slot up to gUserNoofHorse - 1 and reads slot i + 1, so the
			// last slot read is gUserNoofHorse. Every array therefore needs at least
			// gUserNoofHorse + 1 entries. Retiring the last horse skips the loop entirely.
			for (RetireHorse_I = gCurHORNo; RetireHorse_I <= gUserNoofHorse - 1; RetireHorse_I++) {
				// Loads slot i + 1 before copying, so the values shifted down are that horse's
				// current ones. Each field must be copied after this call.
				getHorseFromCheckStr(RetireHorse_I + 1);

				gHORName[RetireHorse_I] = gHORName[RetireHorse_I + 1];
				gHORGrade[RetireHorse_I] = gHORGrade[RetireHorse_I + 1];
				gHORPoint[RetireHorse_I] = gHORPoint[RetireHorse_I + 1];
				gHORAge[RetireHorse_I] = gHORAge[RetireHorse_I + 1];
				gHORAgeRace[RetireHorse_I] = gHORAgeRace[RetireHorse_I + 1];
				gHORSex[RetireHorse_I] = gHORSex[RetireHorse_I + 1];
				gHORPeriod[RetireHorse_I] = gHORPeriod[RetireHorse_I + 1];
				gHORWeight[RetireHorse_I] = gHORWeight[RetireHorse_I + 1];
				gHORBWeight1[RetireHorse_I] = gHORBWeight1[RetireHorse_I + 1];
				gHORBWeight2[RetireHorse_I] = gHORBWeight2[RetireHorse_I + 1];
				gHORStarting[RetireHorse_I] = gHORStarting[RetireHorse_I + 1];
				gHORTurnRound[RetireHorse_I] = gHORTurnRound[RetireHorse_I + 1];
				gHORControl[RetireHorse_I] = gHORControl[RetireHorse_I + 1];
				gHORBMaxSpeed[RetireHorse_I] = gHORBMaxSpeed[RetireHorse_I + 1];
				gHORMaxSpeed[RetireHorse_I] = gHORMaxSpeed[RetireHorse_I + 1];
				gHORBTopPower[RetireHorse_I] = gHORBTopPower[RetireHorse_I + 1];
				gHORTopPower[RetireHorse_I] = gHORTopPower[RetireHorse_I + 1];
				gHORAddMaxSpeed[RetireHorse_I] = gHORAddMaxSpeed[RetireHorse_I + 1];
				gHORAddTopPower[RetireHorse_I] = gHORAddTopPower[RetireHorse_I + 1];
				gHORDistance[RetireHorse_I] = gHORDistance[RetireHorse_I + 1];
				gHORMinDistance[RetireHorse_I] = gHORMinDistance[RetireHorse_I + 1];
				gHORMaxDistance[RetireHorse_I] = gHORMaxDistance[RetireHorse_I + 1];
				gHORRunningMethod[RetireHorse_I] = gHORRunningMethod[RetireHorse_I + 1];
				gHORGoodRM[RetireHorse_I] = gHORGoodRM[RetireHorse_I + 1];
				gHORRMPos[RetireHorse_I] = gHORRMPos[RetireHorse_I + 1];
				gHORHR[RetireHorse_I] = gHORHR[RetireHorse_I + 1];
				gHORHair[RetireHorse_I] = gHORHair[RetireHorse_I + 1];
				gHORHA[RetireHorse_I] = gHORHA[RetireHorse_I + 1];
				gHORHB[RetireHorse_I] = gHORHB[RetireHorse_I + 1];
				gHORHC[RetireHorse_I] = gHORHC[RetireHorse_I + 1];
				gHORHD[RetireHorse_I] = gHORHD[RetireHorse_I + 1];

				gHORItemALevel[RetireHorse_I] = gHORItemALevel[RetireHorse_I + 1];
				gHORItemBLevel[RetireHorse_I] = gHORItemBLevel[RetireHorse_I + 1];
				gHORItemCLevel[RetireHorse_I] = gHORItemCLevel[RetireHorse_I + 1];
				gHORItemDLevel[RetireHorse_I] = gHORItemDLevel[RetireHorse_I + 1];

				gHORG1[RetireHorse_I] = gHORG1[RetireHorse_I + 1];
				gHORG2[RetireHorse_I] = gHORG2[RetireHorse_I + 1];
				gHORG3[RetireHorse_I] = gHORG3[RetireHorse_I + 1];

				gHORFather[RetireHorse_I] = gHORFather[RetireHorse_I + 1];
				gHORMother[RetireHorse_I] = gHORMother[RetireHorse_I + 1];
				gHORAllowTrain[RetireHorse_I] = gHORAllowTrain[RetireHorse_I + 1];
				gHORBAllowTrain[RetireHorse_I] = gHORBAllowTrain[RetireHorse_I + 1];
				gHORCurTrain[RetireHorse_I] = gHORCurTrain[RetireHorse_I + 1];
				gHORSpecialTrain[RetireHorse_I] = gHORSpecialTrain[RetireHorse_I + 1];
				gHORTrainFinishTime[RetireHorse_I] = gHORTrainFinishTime[RetireHorse_I + 1];
				gHORTrainSecond[RetireHorse_I] = gHORTrainSecond[RetireHorse_I + 1];
				gHORWinCupRace[RetireHorse_I] = gHORWinCupRace[RetireHorse_I + 1];
				gHORStatus[RetireHorse_I] = gHORStatus[RetireHorse_I + 1];
				gHORAgeTrain[RetireHorse_I] = gHORAgeTrain[RetireHorse_I + 1];

				gHORINT[RetireHorse_I] = gHORINT[RetireHorse_I + 1];

				gHORFirst[RetireHorse_I] = gHORFirst[RetireHorse_I + 1];
				gHORSecond[RetireHorse_I] = gHORSecond[RetireHorse_I + 1];
				gHORThird[RetireHorse_I] = gHORThird[RetireHorse_I + 1];
				gHORFourth[RetireHorse_I] = gHORFourth[RetireHorse_I + 1];
				gHORLost[RetireHorse_I] = gHORLost[RetireHorse_I + 1];

				gHORRunDerby[RetireHorse_I] = gHORRunDerby[RetireHorse_I + 1];
				gHORisRacing[RetireHorse_I] = gHORisRacing[RetireHorse_I + 1];

				gHORID[RetireHorse_I] = gHORID[RetireHorse_I + 1];
				gHORBornDate[RetireHorse_I] = gHORBornDate[RetireHorse_I + 1];

				gHORHorseChampStr1[RetireHorse_I] = gHORHorseChampStr1[RetireHorse_I + 1];
				gHORHorseChampStr2[RetireHorse_I] = gHORHorseChampStr2[RetireHorse_I + 1];
				gHORHorseChampStr3[RetireHorse_I] = gHORHorseChampStr3[RetireHorse_I + 1];
				gHORHorseChampStr4[RetireHorse_I] = gHORHorseChampStr4[RetireHorse_I + 1];

				gHORHorseChampJStr1[RetireHorse_I] = gHORHorseChampJStr1[RetireHorse_I + 1];
				gHORHorseChampJStr2[RetireHorse_I] = gHORHorseChampJStr2[RetireHorse_I + 1];
				gHORHorseChampJStr3[RetireHorse_I] = gHORHorseChampJStr3[RetireHorse_I + 1];
				gHORHorseChampJStr4[RetireHorse_I] = gHORHorseChampJStr4[RetireHorse_I + 1];

				gHORHorseChampType[RetireHorse_I] = gHORHorseChampType[RetireHorse_I + 1];
				gHORHorseChampRndNo[RetireHorse_I] = gHORHorseChampRndNo[RetireHorse_I + 1];
				gHORFoot[RetireHorse_I] = gHORFoot[RetireHorse_I + 1];
				gHORWHSNo[RetireHorse_I] = gHORWHSNo[RetireHorse_I + 1];
				gHORBuyTrainRndNo[RetireHorse_I] = gHORBuyTrainRndNo[RetireHorse_I + 1];
				gHORBuyExtendRndNo[RetireHorse_I] = gHORBuyExtendRndNo[RetireHorse_I + 1];
				gHORBuyExtendReady[RetireHorse_I] = gHORBuyExtendReady[RetireHorse_I + 1];
				gHORBuyFireRndNo[RetireHorse_I] = gHORBuyFireRndNo[RetireHorse_I + 1];
				gHORBuyFireOK[RetireHorse_I] = gHORBuyFireOK[RetireHorse_I + 1];
				gHORBuyFireSecrityCode[RetireHorse_I] = gHORBuyFireSecrityCode[RetireHorse_I + 1];
				gHORBuyFireReady[RetireHorse_I] = gHORBuyFireReady[RetireHorse_I + 1];

				// The check string moves with the horse, so slot i ends up with the check string
				// that matches its copied fields.
				gHORCheckStr[RetireHorse_I] = gHORCheckStr[RetireHorse_I + 1];

				gStableAction[RetireHorse_I] = gStableAction[RetireHorse_I + 1];
				gStable2Action[RetireHorse_I] = gStable2Action[RetireHorse_I + 1];
				gStableCurActionNo2[RetireHorse_I] = gStableCurActionNo2[RetireHorse_I + 1];

				gRunHorsePos[RetireHorse_I] = gRunHorsePos[RetireHorse_I + 1];
				gRunHorseRot[RetireHorse_I] = gRunHorseRot[RetireHorse_I + 1];
				gRunHorseDiff[RetireHorse_I] = gRunHorseDiff[RetireHorse_I + 1];

				gTrainChange[RetireHorse_I] = gTrainChange[RetireHorse_I + 1];

				gTrainRNDNo1[RetireHorse_I] = gTrainRNDNo1[RetireHorse_I + 1];
				gTrainRNDNo2[RetireHorse_I] = gTrainRNDNo2[RetireHorse_I + 1];
				gTrainRNDNo3[RetireHorse_I] = gTrainRNDNo3[RetireHorse_I + 1];
				gTrainRNDNo12[RetireHorse_I] = gTrainRNDNo12[RetireHorse_I + 1];

				// Saves slot i as soon as it holds its new horse. Any field left out of the copy
				// list above keeps the retired horse's value in that slot.
				SaveHorseInfo(RetireHorse_I);
			}

			// Clears the checksum of the old last slot, which is now vacant. This index uses the
			// count before it is decremented.
			gSecHorseCheckSum[gUserNoofHorse] = 0;

			// Credits are fetched while gUserNoofHorse still includes the retired horse.
			getUserCredits();

			// Example: with 5 horses, retiring slot 2 shifts slots 3 to 5 down to 2 to 4, and the
			// count becomes 4.
			gUserNoofHorse = gUserNoofHorse - 1;
			gRetireHorse = gRetireHorse + 1;

			// If the retired horse was in the last slot, the selection moves to the new last slot
			// and the list start is recalculated. Otherwise the same slot now holds the next
			// horse, so only its trainer message and cup list are refreshed. When the last horse
			// is retired, the count becomes 0 and ChangeCurHORNo receives 0.
			if (gCurHORNo > gUserNoofHorse) {
				ChangeCurHORNo(gUserNoofHorse);
				CalHorseListStartNo();
			} else {
				getTrainerMsg();
				getWinCupList();
			}

			// Closes the detail, train and equip panels once no horse is left.
			if (gUserNoofHorse <= 0) {
				gHorseDetailClose = true;
				gHorseTrainClose = true;
				gHorseEquipClose = true;
			}

			gHorseAnimationStop = true;

			// Saves user data, re-encodes, then writes the security, system and final data files.
			// The security save follows ReEncodeData, so it is written from the re-encoded data.
			SaveUserInfo();
			ReEncodeData();
			SaveSecurityInfo();
			SaveSystemInfo();
			DataSave();
		}
	}
}
