using System;

using UnityEngine;

[Serializable]
public class TrainF : MonoBehaviour
{
	// Credits of each training by its number: 1 Carrot, 2 Big Carrot, 3 Vitamin, 4 Wheat, 5 Beer,
	// 6 Grazing, 7 Gallop in pairs, 8 Gallop 400M, 9 Gallop 1200M, 10 Lead, 11 Back, 12 Barrier
	// Trial, 13 Mints, 18 Ginseng.
	[NonSerialized]
	public static int[] gTRHCredit = new int[] {0,1,3,10,3,3,2,3,2,3,3,3,5,3,0,0,0,0,10};

	/// <summary>
	/// Applies training lTrnNo to horse lHORNo and keeps what it changed in gTrainChange[lHORNo]:
	/// "~"-separated flags, 1 up, 2 down, 0 unchanged, in the order speed, bonus speed, stamina,
	/// bonus stamina, start, cornering, temper, optimal distance, running style, energy, weight.
	/// A feed (1 to 6, 13, 18) gives energy, a gallop or trial (7 to 12) uses one.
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
				HorseInfoF.gHORAllowTrain[h] = AddAllowTrain(lAllowTrain, HorseInfoF.gHORBAllowTrain[h], (int)(PubF.Int(PubF.Rnd() * 2) + 2));
				HorseInfoF.gHORWeight[h] = lWeight + (int)(PubF.Int(PubF.Rnd() * 3) + 3);
				break;
			case 2:
				HorseInfoF.gHORAllowTrain[h] = AddAllowTrain(lAllowTrain, HorseInfoF.gHORBAllowTrain[h], (int)(PubF.Int(PubF.Rnd() * 3) + 5));
				HorseInfoF.gHORWeight[h] = lWeight + (int)(PubF.Int(PubF.Rnd() * 5) + 5);
				break;
			case 3:
				HorseInfoF.gHORMaxSpeed[h] = AddHorseSpeed(lPeriod, lAgeRace, lSpeed, HorseInfoF.gHORBMaxSpeed[h], (int)(PubF.Int(PubF.Rnd() * 3) + 3));
				HorseInfoF.gHORTopPower[h] = AddTopPower(lPeriod, lAgeRace, lPower, HorseInfoF.gHORBTopPower[h], (int)(PubF.Int(PubF.Rnd() * 10) + 15));
				HorseInfoF.gHORStarting[h] = AddControl(lStart, (int)(PubF.Int(PubF.Rnd() * 3) + 3));
				HorseInfoF.gHORTurnRound[h] = AddControl(lTurn, (int)(PubF.Int(PubF.Rnd() * 3) + 3));
				HorseInfoF.gHORControl[h] = AddControl(lControl, (int)(PubF.Int(PubF.Rnd() * 3) + 3));
				break;
			case 4:
				HorseInfoF.gHORAllowTrain[h] = AddAllowTrain(lAllowTrain, HorseInfoF.gHORBAllowTrain[h], (int)(PubF.Int(PubF.Rnd() * 2) + 2));
				HorseInfoF.gHORMaxSpeed[h] = AddHorseSpeed(lPeriod, lAgeRace, lSpeed, HorseInfoF.gHORBMaxSpeed[h], (int)(PubF.Int(PubF.Rnd() * 3) + 2));
				break;
			case 5:
				HorseInfoF.gHORAddMaxSpeed[h] = lAddSpeed + (int)(PubF.Int(PubF.Rnd() * 5) + 5);
				break;
			case 6:
				HorseInfoF.gHORAllowTrain[h] = HorseInfoF.gHORBAllowTrain[h];
				HorseInfoF.gHORWeight[h] = lWeight + (int)(PubF.Int(PubF.Rnd() * 10) + 10);
				HorseInfoF.gHORMaxSpeed[h] = AddHorseSpeed(lPeriod, lAgeRace, lSpeed, HorseInfoF.gHORBMaxSpeed[h], (int)((PubF.Int(PubF.Rnd() * 3) + 2) * -1));
				HorseInfoF.gHORTopPower[h] = AddTopPower(lPeriod, lAgeRace, lPower, HorseInfoF.gHORBTopPower[h], (int)((PubF.Int(PubF.Rnd() * 10) + 10) * -1));
				break;
			case 7:
				HorseInfoF.gHORMaxSpeed[h] = AddHorseSpeed(lPeriod, lAgeRace, lSpeed, HorseInfoF.gHORBMaxSpeed[h], (int)(PubF.Int(PubF.Rnd() * 3) + 2));
				HorseInfoF.gHORTopPower[h] = AddTopPower(lPeriod, lAgeRace, lPower, HorseInfoF.gHORBTopPower[h], (int)(PubF.Int(PubF.Rnd() * 10) + 10));
				HorseInfoF.gHORWeight[h] = lWeight - (int)(PubF.Int(PubF.Rnd() * 3) + 2);
				break;
			case 8:
				HorseInfoF.gHORDistance[h] = lDistance - 200;
				if (HorseInfoF.gHORDistance[h] < HorseInfoF.gHORMinDistance[h]) HorseInfoF.gHORDistance[h] = HorseInfoF.gHORMinDistance[h];
				HorseInfoF.gHORWeight[h] = lWeight - (int)(PubF.Int(PubF.Rnd() * 3) + 1);
				break;
			case 9:
				HorseInfoF.gHORDistance[h] = lDistance + 200;
				if (HorseInfoF.gHORDistance[h] > HorseInfoF.gHORMaxDistance[h]) HorseInfoF.gHORDistance[h] = HorseInfoF.gHORMaxDistance[h];
				HorseInfoF.gHORWeight[h] = lWeight - (int)(PubF.Int(PubF.Rnd() * 3) + 2);
				break;
			case 10:
				if (lMethod > 1) HorseInfoF.gHORRunningMethod[h] = lMethod - 1;
				HorseInfoF.gHORWeight[h] = lWeight - (int)(PubF.Int(PubF.Rnd() * 3) + 1);
				break;
			case 11:
				if (lMethod < 4) HorseInfoF.gHORRunningMethod[h] = lMethod + 1;
				HorseInfoF.gHORWeight[h] = lWeight - (int)(PubF.Int(PubF.Rnd() * 3) + 1);
				break;
			case 12:
				HorseInfoF.gHORStarting[h] = AddControl(lStart, (int)(PubF.Int(PubF.Rnd() * 3) + 2));
				HorseInfoF.gHORTurnRound[h] = AddControl(lTurn, (int)(PubF.Int(PubF.Rnd() * 3) + 2));
				HorseInfoF.gHORControl[h] = AddControl(lControl, (int)(PubF.Int(PubF.Rnd() * 3) + 2));
				HorseInfoF.gHORWeight[h] = lWeight - (int)(PubF.Int(PubF.Rnd() * 3) + 3);
				break;
			case 13:
				HorseInfoF.gHORTopPower[h] = AddTopPower(lPeriod, lAgeRace, lPower, HorseInfoF.gHORBTopPower[h], (int)(PubF.Int(PubF.Rnd() * 10) + 10));
				break;
			case 18:
				HorseInfoF.gHORAllowTrain[h] = HorseInfoF.gHORBAllowTrain[h];
				HorseInfoF.gHORAddTopPower[h] = lAddPower + (int)(PubF.Int(PubF.Rnd() * 20) + 20);
				break;
		}
		if (lTrnNo >= 7 && lTrnNo <= 12)
			HorseInfoF.gHORAllowTrain[h] = AddAllowTrain(lAllowTrain, HorseInfoF.gHORBAllowTrain[h], -1);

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
