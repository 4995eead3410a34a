/*
 * Builds a slash-separated text record of the current horse and the user's racing colours, and
 * retires the current horse by moving every later horse down one slot. Both methods work on static
 * parallel arrays indexed by horse number, with gCurHORNo choosing the horse, and both call
 * getHorseFromCheckStr on a slot before reading that slot's arrays. After a retirement, the code
 * updates the horse count and the current selection, refreshes the lists, then saves user,
 * security and system data in a fixed sequence.
 */
using UnityEngine;

public partial class HorseInfoF : MonoBehaviour {

	public static string getOnlineHorseStr()
	{
		// Each field is added with a "/" after it, so the finished string ends with a trailing
		// separator.
		string lResult = string.Empty;
		
		// This runs on the current slot before any of its arrays are read below.
		getHorseFromCheckStr(gCurHORNo);
		// Each line fills one position in the record. Adding, removing or reordering a line moves
		// every later field to a new position for whatever splits this string on "/". Text fields
		// go through gStrToUTF8, and numeric fields go through CStr.
		lResult = lResult + PubF.gStrToUTF8(gUserName) + "/";
		lResult = lResult + PubF.CStr(gUserBodyStyle) + "/";
		lResult = lResult + PubF.CStr(gUserBodyColour0) + "/";
		lResult = lResult + PubF.CStr(gUserBodyColour1) + "/";
		lResult = lResult + PubF.CStr(gUserBodyColour2) + "/";
		lResult = lResult + PubF.CStr(gUserSleeveStyle) + "/";
		lResult = lResult + PubF.CStr(gUserSleeveColour0) + "/";
		lResult = lResult + PubF.CStr(gUserSleeveColour1) + "/";
		lResult = lResult + PubF.CStr(gUserSleeveColour2) + "/";
		lResult = lResult + PubF.CStr(gUserCapStyle) + "/";
		lResult = lResult + PubF.CStr(gUserCapColour0) + "/";
		lResult = lResult + PubF.CStr(gUserCapColour1) + "/";
		lResult = lResult + PubF.CStr(gUserCapColour2) + "/";
		// The jockey ID comes from RunV rather than from the per-horse arrays.
		lResult = lResult + PubF.CStr(RunV.gRaceListJockeyID) + "/";
		lResult = lResult + PubF.gStrToUTF8(gHORName[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORGrade[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORPoint[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORHR[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORHair[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORHA[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORHB[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORHC[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORHD[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORMaxSpeed[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORBMaxSpeed[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORAddMaxSpeed[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORTopPower[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORBTopPower[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORAddTopPower[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORStarting[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORControl[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORTurnRound[gCurHORNo]) + "/";
		// Unlike its neighbours, gHORPeriod is added by plain string concatenation without CStr.
		// gHORGoodRM below is handled the same way.
		lResult = lResult + gHORPeriod[gCurHORNo] + "/";
		lResult = lResult + PubF.CStr(gHORAge[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORAgeRace[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORWeight[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORBWeight1[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORBWeight2[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORDistance[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORMinDistance[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORMaxDistance[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORG1[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORG2[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORG3[gCurHORNo]) + "/";
		lResult = lResult + gHORGoodRM[gCurHORNo] + "/";
		lResult = lResult + PubF.CStr(gHORRunningMethod[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORRMPos[gCurHORNo]) + "/";
		lResult = lResult + PubF.CStr(gHORFoot[gCurHORNo]) + "/";
		
		return lResult;
	}

	/// <summary>
	/// Removes the horse at gCurHORNo by copying each later slot down over it, saving each moved
	/// slot, then shrinking the count and fixing up the selection.
	/// </summary>
	public static void RetireHorse() {
		int i;

		// Nothing happens unless the user has at least one horse and the current slot is 1 or
		// higher, so slot 0 is never retired.
		if ((gUserNoofHorse > 0) && (gCurHORNo > 0)) {
			// Example: with 4 horses and current slot 2, i runs from 2 to 3, copying slot 3 into 2
			// and slot 4 into 3. Slot 4 keeps a duplicate until the count drops to 3. If the
			// current slot is the last one, the loop body never runs.
			for (i = gCurHORNo; i <= gUserNoofHorse - 1; i++) {
				// Slot i+1 is loaded before its arrays are copied into slot i.
				getHorseFromCheckStr(i + 1);

				gHORName[i] = gHORName[i + 1];
				gHORGrade[i] = gHORGrade[i + 1];
				gHORPoint[i] = gHORPoint[i + 1];
				gHORAge[i] = gHORAge[i + 1];
				gHORAgeRace[i] = gHORAgeRace[i + 1];
				gHORSex[i] = gHORSex[i + 1];
				gHORPeriod[i] = gHORPeriod[i + 1];
				gHORWeight[i] = gHORWeight[i + 1];
				gHORBWeight1[i] = gHORBWeight1[i + 1];
				gHORBWeight2[i] = gHORBWeight2[i + 1];
				gHORStarting[i] = gHORStarting[i + 1];
				gHORTurnRound[i] = gHORTurnRound[i + 1];
				gHORControl[i] = gHORControl[i + 1];
				gHORBMaxSpeed[i] = gHORBMaxSpeed[i + 1];
				gHORMaxSpeed[i] = gHORMaxSpeed[i + 1];
				gHORBTopPower[i] = gHORBTopPower[i + 1];
				gHORTopPower[i] = gHORTopPower[i + 1];
				gHORAddMaxSpeed[i] = gHORAddMaxSpeed[i + 1];
				gHORAddTopPower[i] = gHORAddTopPower[i + 1];
				gHORDistance[i] = gHORDistance[i + 1];
				gHORMinDistance[i] = gHORMinDistance[i + 1];
				gHORMaxDistance[i] = gHORMaxDistance[i + 1];
				gHORRunningMethod[i] = gHORRunningMethod[i + 1];
				gHORGoodRM[i] = gHORGoodRM[i + 1];
				gHORRMPos[i] = gHORRMPos[i + 1];
				gHORHR[i] = gHORHR[i + 1];
				gHORHair[i] = gHORHair[i + 1];
				gHORHA[i] = gHORHA[i + 1];
				gHORHB[i] = gHORHB[i + 1];
				gHORHC[i] = gHORHC[i + 1];
				gHORHD[i] = gHORHD[i + 1];

				gHORItemALevel[i] = gHORItemALevel[i + 1];
				gHORItemBLevel[i] = gHORItemBLevel[i + 1];
				gHORItemCLevel[i] = gHORItemCLevel[i + 1];
				gHORItemDLevel[i] = gHORItemDLevel[i + 1];

				gHORG1[i] = gHORG1[i + 1];
				gHORG2[i] = gHORG2[i + 1];
				gHORG3[i] = gHORG3[i + 1];

				gHORFather[i] = gHORFather[i + 1];
				gHORMother[i] = gHORMother[i + 1];
				gHORAllowTrain[i] = gHORAllowTrain[i + 1];
				gHORBAllowTrain[i] = gHORBAllowTrain[i + 1];
				gHORCurTrain[i] = gHORCurTrain[i + 1];
				gHORSpecialTrain[i] = gHORSpecialTrain[i + 1];
				gHORTrainFinishTime[i] = gHORTrainFinishTime[i + 1];
				gHORTrainSecond[i] = gHORTrainSecond[i + 1];
				gHORWinCupRace[i] = gHORWinCupRace[i + 1];
				gHORStatus[i] = gHORStatus[i + 1];
				gHORAgeTrain[i] = gHORAgeTrain[i + 1];

				gHORINT[i] = gHORINT[i + 1];

				gHORFirst[i] = gHORFirst[i + 1];
				gHORSecond[i] = gHORSecond[i + 1];
				gHORThird[i] = gHORThird[i + 1];
				gHORFourth[i] = gHORFourth[i + 1];
				gHORLost[i] = gHORLost[i + 1];

				gHORRunDerby[i] = gHORRunDerby[i + 1];
				gHORisRacing[i] = gHORisRacing[i + 1];

				gHORID[i] = gHORID[i + 1];
				gHORBornDate[i] = gHORBornDate[i + 1];

				gHORHorseChampStr1[i] = gHORHorseChampStr1[i + 1];
				gHORHorseChampStr2[i] = gHORHorseChampStr2[i + 1];
				gHORHorseChampStr3[i] = gHORHorseChampStr3[i + 1];
				gHORHorseChampStr4[i] = gHORHorseChampStr4[i + 1];

				gHORHorseChampJStr1[i] = gHORHorseChampJStr1[i + 1];
				gHORHorseChampJStr2[i] = gHORHorseChampJStr2[i + 1];
				gHORHorseChampJStr3[i] = gHORHorseChampJStr3[i + 1];
				gHORHorseChampJStr4[i] = gHORHorseChampJStr4[i + 1];

				gHORHorseChampType[i] = gHORHorseChampType[i + 1];
				gHORHorseChampRndNo[i] = gHORHorseChampRndNo[i + 1];
				gHORFoot[i] = gHORFoot[i + 1];
				gHORWHSNo[i] = gHORWHSNo[i + 1];
				gHORBuyTrainRndNo[i] = gHORBuyTrainRndNo[i + 1];
				gHORBuyExtendRndNo[i] = gHORBuyExtendRndNo[i + 1];
				gHORBuyExtendReady[i] = gHORBuyExtendReady[i + 1];
				gHORBuyFireRndNo[i] = gHORBuyFireRndNo[i + 1];
				gHORBuyFireOK[i] = gHORBuyFireOK[i + 1];
				gHORBuyFireSecrityCode[i] = gHORBuyFireSecrityCode[i + 1];
				gHORBuyFireReady[i] = gHORBuyFireReady[i + 1];

				// The check string moves with the horse, so slot i's stored string matches the
				// fields just copied into it.
				gHORCheckStr[i] = gHORCheckStr[i + 1];

				// Stable animation, race position and training values are shifted as well, so
				// per-slot display state stays with its horse.
				gStableAction[i] = gStableAction[i + 1];
				gStable2Action[i] = gStable2Action[i + 1];
				gStableCurActionNo2[i] = gStableCurActionNo2[i + 1];

				gRunHorsePos[i] = gRunHorsePos[i + 1];
				gRunHorseRot[i] = gRunHorseRot[i + 1];
				gRunHorseDiff[i] = gRunHorseDiff[i + 1];

				gTrainChange[i] = gTrainChange[i + 1];

				gTrainRNDNo1[i] = gTrainRNDNo1[i + 1];
				gTrainRNDNo2[i] = gTrainRNDNo2[i + 1];
				gTrainRNDNo3[i] = gTrainRNDNo3[i + 1];
				gTrainRNDNo12[i] = gTrainRNDNo12[i + 1];

				// Each slot is saved as soon as it is filled, so a moved horse is written under
				// its new index.
				SaveHorseInfo(i);
			}

			// This uses the old count, before the decrement, so the checksum cleared is the one
			// for the last slot, which is now vacated.
			gSecHorseCheckSum[gUserNoofHorse] = 0;

			getUserCredits();

			// The decrement must come after the loop, because the loop bound relies on the old
			// count.
			gUserNoofHorse = gUserNoofHorse - 1;
			gRetireHorse = gRetireHorse + 1;

			// Example: retiring horse 4 of 4 leaves 3 horses, so the selection moves to slot 3.
			// Retiring the only horse passes 0 here.
			if (gCurHORNo > gUserNoofHorse) {
				ChangeCurHORNo(gUserNoofHorse);
				CalHorseListStartNo();
			} else {
				// The same index now holds the next horse, so its trainer message and cup list are
				// refreshed.
				getTrainerMsg();
				getWinCupList();
			}

			// When no horses are left, the detail, training and equipment panels are flagged to
			// close.
			if (gUserNoofHorse <= 0) {
				gHorseDetailClose = true;
				gHorseTrainClose = true;
				gHorseEquipClose = true;
			}

			gHorseAnimationStop = true;

			// Everything is written out only after all in-memory state has been updated, in the
			// order shown.
			SaveUserInfo();
			ReEncodeData();
			SaveSecurityInfo();
			SaveSystemInfo();
			DataSave();
		}
	}
}
