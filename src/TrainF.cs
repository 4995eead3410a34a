using System;

using UnityEngine;

[Serializable]
public class TrainF : MonoBehaviour
{
	// Credits of each training by its number: a feed (1 Carrot, 2 Big Carrot, 3 Vitamin, 4 Wheat,
	// 5 Beer, 6 Grazing, 13 Mints, 18 Ginseng) 1, a training (7 Gallop in pairs, 8 Gallop 400M,
	// 9 Gallop 1200M, 10 Lead, 11 Back, 12 Barrier Trial) 2.
	[NonSerialized]
	public static int[] gTRHCredit = new int[] {0,1,1,1,1,1,1,2,2,2,2,2,2,1,0,0,0,0,1};

	/// <summary>
	/// Applies training lTrnNo to horse lHORNo as the feed and training texts (TxtF.MSG_Carrot to
	/// MSG_GateRun1) say, and keeps what it changed in gTrainChange[lHORNo]: "~"-separated flags,
	/// 1 up, 2 down, 0 unchanged, in the order speed, bonus speed, stamina, bonus stamina, start,
	/// cornering, temper, optimal distance, running style, energy, weight. Beer and Mints give the
	/// bonus speed and stamina that the next race uses up.
	/// </summary>
	public static void HorseTraining(int lHORNo, int lTrnNo)
	{
		int h = lHORNo;
		string lPeriod = HorseInfoF.gHORPeriod[h];
		int lAgeRace = HorseInfoF.gHORAgeRace[h];
		int lSpeed = HorseInfoF.gHORMaxSpeed[h];
		int lAddSpeed = HorseInfoF.gHORAddMaxSpeed[h];
		int lPower = HorseInfoF.gHORTopPower[h];
		int lAddPower = HorseInfoF.gHORAddTopPower[h];
		int lStart = HorseInfoF.gHORStarting[h];
		int lTurn = HorseInfoF.gHORTurnRound[h];
		int lControl = HorseInfoF.gHORControl[h];
		int lDistance = HorseInfoF.gHORDistance[h];
		int lMethod = HorseInfoF.gHORRunningMethod[h];
		int lAllowTrain = HorseInfoF.gHORAllowTrain[h];
		int lWeight = HorseInfoF.gHORWeight[h];

		switch (lTrnNo)
		{
			case 1:
				HorseInfoF.gHORAllowTrain[h] = AddAllowTrain(lAllowTrain, HorseInfoF.gHORBAllowTrain[h], 2);
				HorseInfoF.gHORWeight[h] = lWeight + 3;
				break;
			case 2:
				HorseInfoF.gHORAllowTrain[h] = AddAllowTrain(lAllowTrain, HorseInfoF.gHORBAllowTrain[h], 5);
				HorseInfoF.gHORWeight[h] = lWeight + 5;
				break;
			case 3:
				HorseInfoF.gHORMaxSpeed[h] = AddHorseSpeed(lPeriod, lAgeRace, lSpeed, HorseInfoF.gHORBMaxSpeed[h], 5);
				HorseInfoF.gHORTopPower[h] = AddTopPower(lPeriod, lAgeRace, lPower, HorseInfoF.gHORBTopPower[h], 20);
				HorseInfoF.gHORStarting[h] = AddControl(lStart, 5);
				HorseInfoF.gHORTurnRound[h] = AddControl(lTurn, 5);
				HorseInfoF.gHORControl[h] = AddControl(lControl, 5);
				break;
			case 4:
				HorseInfoF.gHORAllowTrain[h] = AddAllowTrain(lAllowTrain, HorseInfoF.gHORBAllowTrain[h], 2);
				HorseInfoF.gHORMaxSpeed[h] = AddHorseSpeed(lPeriod, lAgeRace, lSpeed, HorseInfoF.gHORBMaxSpeed[h], 3);
				break;
			case 5:
				HorseInfoF.gHORAddMaxSpeed[h] = lAddSpeed + 5;
				break;
			case 6:
				HorseInfoF.gHORAllowTrain[h] = HorseInfoF.gHORBAllowTrain[h];
				HorseInfoF.gHORWeight[h] = lWeight + 10;
				HorseInfoF.gHORMaxSpeed[h] = AddHorseSpeed(lPeriod, lAgeRace, lSpeed, HorseInfoF.gHORBMaxSpeed[h], -3);
				HorseInfoF.gHORTopPower[h] = AddTopPower(lPeriod, lAgeRace, lPower, HorseInfoF.gHORBTopPower[h], -10);
				break;
			case 7:
				HorseInfoF.gHORMaxSpeed[h] = AddHorseSpeed(lPeriod, lAgeRace, lSpeed, HorseInfoF.gHORBMaxSpeed[h], 3);
				HorseInfoF.gHORTopPower[h] = AddTopPower(lPeriod, lAgeRace, lPower, HorseInfoF.gHORBTopPower[h], 10);
				break;
			case 8:
				HorseInfoF.gHORDistance[h] = lDistance - 200;
				if (HorseInfoF.gHORDistance[h] < HorseInfoF.gHORMinDistance[h]) HorseInfoF.gHORDistance[h] = HorseInfoF.gHORMinDistance[h];
				break;
			case 9:
				HorseInfoF.gHORDistance[h] = lDistance + 200;
				if (HorseInfoF.gHORDistance[h] > HorseInfoF.gHORMaxDistance[h]) HorseInfoF.gHORDistance[h] = HorseInfoF.gHORMaxDistance[h];
				break;
			case 10:
				if (lMethod > 1) HorseInfoF.gHORRunningMethod[h] = lMethod - 1;
				break;
			case 11:
				if (lMethod < 4) HorseInfoF.gHORRunningMethod[h] = lMethod + 1;
				break;
			case 12:
				HorseInfoF.gHORStarting[h] = AddControl(lStart, 3);
				HorseInfoF.gHORTurnRound[h] = AddControl(lTurn, 3);
				HorseInfoF.gHORControl[h] = AddControl(lControl, 3);
				HorseInfoF.gHORWeight[h] = lWeight - 5;
				break;
			case 13:
				HorseInfoF.gHORAddTopPower[h] = lAddPower + 10;
				break;
			case 18:
				HorseInfoF.gHORAllowTrain[h] = HorseInfoF.gHORBAllowTrain[h];
				break;
		}

		HorseInfoF.gTrainChange[h] = CheckUpDown(lSpeed, HorseInfoF.gHORMaxSpeed[h]) + "~"
			+ CheckUpDown(lAddSpeed, HorseInfoF.gHORAddMaxSpeed[h]) + "~"
			+ CheckUpDown(lPower, HorseInfoF.gHORTopPower[h]) + "~"
			+ CheckUpDown(lAddPower, HorseInfoF.gHORAddTopPower[h]) + "~"
			+ CheckUpDown(lStart, HorseInfoF.gHORStarting[h]) + "~"
			+ CheckUpDown(lTurn, HorseInfoF.gHORTurnRound[h]) + "~"
			+ CheckUpDown(lControl, HorseInfoF.gHORControl[h]) + "~"
			+ CheckUpDown(lDistance, HorseInfoF.gHORDistance[h]) + "~"
			+ CheckUpDown(lMethod, HorseInfoF.gHORRunningMethod[h]) + "~"
			+ CheckUpDown(lAllowTrain, HorseInfoF.gHORAllowTrain[h]) + "~"
			+ CheckUpDown(lWeight, HorseInfoF.gHORWeight[h]);
	}

	/// <summary>
	/// Speed after lChange, at most the horse's best lBMaxSpeed. Once the race count has reached
	/// the end of its period (characters 4-5 of lPeriod) the horse gains no more.
	/// </summary>
	public static int AddHorseSpeed(string lPeriod, int lAgeRace, int lMaxSpeed, int lBMaxSpeed, int lChange)
	{
		int lNew;
		if (lChange > 0 && lAgeRace >= PubF.Val(PubF.Mid(lPeriod, 4, 2))) lChange = 0;
		lNew = lMaxSpeed + lChange;
		if (lNew > lBMaxSpeed) lNew = lBMaxSpeed;
		return lNew;
	}

	/// <summary>
	/// Stamina after lChange, bounded the same way as AddHorseSpeed by lBTopPower.
	/// </summary>
	public static int AddTopPower(string lPeriod, int lAgeRace, int lTopPower, int lBTopPower, int lChange)
	{
		int lNew;
		if (lChange > 0 && lAgeRace >= PubF.Val(PubF.Mid(lPeriod, 4, 2))) lChange = 0;
		lNew = lTopPower + lChange;
		if (lNew > lBTopPower) lNew = lBTopPower;
		return lNew;
	}

	/// <summary>
	/// Start, cornering or temper after lChange, kept from 0 to 80.
	/// </summary>
	public static int AddControl(int lValue, int lChange)
	{
		int lNew = lValue + lChange;
		if (lNew > 80) lNew = 80;
		if (lNew < 0) lNew = 0;
		return lNew;
	}

	/// <summary>
	/// Weight of the current horse after a race: a horse above its best weight range
	/// (gHORBWeight2) changes by lChangeWeight, any other by lChangeWeightB.
	/// </summary>
	public static int AddWeight(int lWeight, int lChangeWeight, int lChangeWeightB)
	{
		if (lWeight > HorseInfoF.gHORBWeight2[HorseInfoF.gCurHORNo]) return lWeight + lChangeWeight;
		return lWeight + lChangeWeightB;
	}

	/// <summary>
	/// Energy after lChange, at most the horse's best lBAllowTrain.
	/// </summary>
	public static int AddAllowTrain(int lAllowTrain, int lBAllowTrain, int lChange)
	{
		int lNew = lAllowTrain + lChange;
		if (lNew > lBAllowTrain) lNew = lBAllowTrain;
		return lNew;
	}

	/// <summary>
	/// "1" when lNew is above lOld, "2" when below, "0" when equal.
	/// </summary>
	public static string CheckUpDown(int lOld, int lNew)
	{
		if (lNew > lOld) return "1";
		if (lNew < lOld) return "2";
		return "0";
	}
}
