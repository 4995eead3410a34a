using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class RunF {

	// Per-horse list of the race, one encoded "type/online horse string" for each runner (1 to
	// gNoofRacingHorse). Type 1 is the user's own horse, 0 a computer horse, 2 another player's.
	[NonSerialized]
	public static string[] gRacHorseCheckStr = new string[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static int gRacSeed;
	[NonSerialized]
	public static System.Random gRacRnd = new System.Random();

	// Runner values parsed by MainF.getRacingHorseFromCheckStr
	[NonSerialized]
	public static int[] gRacHorseType = new int[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static string[] gRacUserName = new string[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static string[] gRacHORName = new string[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static string[] gRacJockeyName = new string[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static float[] gRacHORMaxSpeed = new float[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static float[] gRacHORTopPower = new float[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static float[] gRacHORStarting = new float[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static float[] gRacHORWeight = new float[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static float[] gRacHORBWeight1 = new float[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static float[] gRacHORBWeight2 = new float[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static int[] gRacHORDistance = new int[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static int[] gRacHORMinDistance = new int[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static int[] gRacHORMaxDistance = new int[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static string[] gRacHORGoodRM = new string[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static int[] gRacHORRunningMethod = new int[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static int[] gRacHORFoot = new int[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static int[] gRacHORItem = new int[RunV.gNoofRacingHorse + 1];

	// Running values: distance and speed in 1/100 m (speed per 45 ms step), power in stamina units
	[NonSerialized]
	public static float[] gRunHor = new float[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static float[] gRunSpeed = new float[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static float[] gRunTopSpeed = new float[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static float[] gRunPower = new float[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static float[] gRunTopPower = new float[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static float[] gRunDrain = new float[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static float[] gRunPace = new float[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static float[] gRunForm = new float[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static float[] gRunLane = new float[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static float[] gRunStartDelay = new float[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static float[] gRunGateResult = new float[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static int[] gRunWhip = new int[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static bool[] gRunSprint = new bool[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static bool[] gRunFinish = new bool[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static float[] gRunTime = new float[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static float[] gRunLastHor = new float[RunV.gNoofRacingHorse + 1];
	[NonSerialized]
	public static int gRacFinishCount;

	// Replay: one entry a calculation step, "distance,image,lane" for every horse, "|" between horses
	[NonSerialized]
	public static List<string> gReplayList = new List<string>();
	[NonSerialized]
	public static int gReplayPos;

	/// <summary>
	/// Sets the running values of one runner from its parsed stats: top speed (1/100 m a 45 ms
	/// step) from speed, stamina from top power against what the distance needs, with the distance
	/// preference, the weight range, the running method, the gear and the start.
	/// </summary>
	public static void CalHorseRunningValue(int lHorseNo)
	{
		float lSpeed;
		float lAdj;
		float lNeed;
		int lOut;

		if (lHorseNo == 1) gRacRnd = new System.Random(gRacSeed);

		// Speed 1000 runs 18 m/s at full effort.
		lSpeed = 13 + (gRacHORMaxSpeed[lHorseNo] - 600) * 0.0125f;
		if (lSpeed < 10) lSpeed = 10;
		lAdj = 1;

		// Outside the horse's range: 1% a 200 m, away from its best distance: 0.3% a 200 m.
		lOut = 0;
		if (RunV.gRacDistance < gRacHORMinDistance[lHorseNo]) lOut = gRacHORMinDistance[lHorseNo] - RunV.gRacDistance;
		else if (gRacHORMaxDistance[lHorseNo] > 0 && RunV.gRacDistance > gRacHORMaxDistance[lHorseNo]) lOut = RunV.gRacDistance - gRacHORMaxDistance[lHorseNo];
		lAdj -= lOut / 200f * 0.01f;
		if (gRacHORDistance[lHorseNo] > 0) lAdj -= Mathf.Abs(RunV.gRacDistance - gRacHORDistance[lHorseNo]) / 200f * 0.003f;

		// Out of the weight range: 0.1% a unit.
		if (gRacHORWeight[lHorseNo] < gRacHORBWeight1[lHorseNo]) lAdj -= (gRacHORBWeight1[lHorseNo] - gRacHORWeight[lHorseNo]) * 0.001f;
		else if (gRacHORBWeight2[lHorseNo] > 0 && gRacHORWeight[lHorseNo] > gRacHORBWeight2[lHorseNo]) lAdj -= (gRacHORWeight[lHorseNo] - gRacHORBWeight2[lHorseNo]) * 0.001f;

		// Running its good style: +0.5%. Gear: +0.1% a level.
		if (gRacHORGoodRM[lHorseNo] != null && gRacHORGoodRM[lHorseNo].IndexOf(gRacHORRunningMethod[lHorseNo].ToString()) >= 0) lAdj += 0.005f;
		lAdj += gRacHORItem[lHorseNo] * 0.001f;
		if (lAdj < 0.8f) lAdj = 0.8f;

		gRunTopSpeed[lHorseNo] = lSpeed * lAdj * 100 * 45 / 1000f;

		// A horse with just the power the distance needs has 10000, drained so that a steady 95%
		// pace all the way uses it up.
		lNeed = 150 + RunV.gRacDistance / 10f;
		gRunTopPower[lHorseNo] = 10000 * gRacHORTopPower[lHorseNo] / lNeed;
		if (lOut > 0) gRunTopPower[lHorseNo] = gRunTopPower[lHorseNo] * (1 - lOut / 200f * 0.03f);
		if (gRunTopPower[lHorseNo] < 1000) gRunTopPower[lHorseNo] = 1000;
		gRunDrain[lHorseNo] = 10000 / (RunV.gRacDistance * 100 / (0.95f * gRunTopSpeed[lHorseNo]));
		gRunPower[lHorseNo] = gRunTopPower[lHorseNo];

		// Computer horses run a little above or below their stats, more so in an international race.
		if (gRacHorseType[lHorseNo] == 0) {
			gRunForm[lHorseNo] = (float)(gRacRnd.NextDouble() * 0.03 - 0.015);
			if (RunV.gRacINT == 1) gRunForm[lHorseNo] += 0.01f;
		} else gRunForm[lHorseNo] = 0;

		// Cruising pace by running method: 1 leads, 2 sits close, 3 mid field, 4 comes from behind.
		switch (gRacHORRunningMethod[lHorseNo]) {
			case 1: gRunPace[lHorseNo] = 0.915f; break;
			case 2: gRunPace[lHorseNo] = 0.905f; break;
			case 4: gRunPace[lHorseNo] = 0.885f; break;
			default: gRunPace[lHorseNo] = 0.895f; break;
		}

		// Start: up to 8 steps late from the starting stat; the gate hit of the user's horse is
		// added when the gate opens.
		gRunStartDelay[lHorseNo] = 8 - Mathf.Clamp(gRacHORStarting[lHorseNo], 0, 150) / 150f * 6 + (float)gRacRnd.NextDouble() * 2;
		gRunGateResult[lHorseNo] = -1;
		gRunLane[lHorseNo] = lHorseNo - 1;
		gRunHor[lHorseNo] = 0;
		gRunLastHor[lHorseNo] = 0;
		gRunSpeed[lHorseNo] = 0;
		gRunWhip[lHorseNo] = 0;
		gRunSprint[lHorseNo] = false;
		gRunFinish[lHorseNo] = false;
		gRunTime[lHorseNo] = 0;

		RunV.gRacRunHor[lHorseNo] = 0;
		RunV.gRacRunCurSpeed[lHorseNo] = 0;
		RunV.gRacRunTopPower[lHorseNo] = (int)gRunTopPower[lHorseNo];
		RunV.gRacRunCurTopPower[lHorseNo] = (int)gRunPower[lHorseNo];
		RunV.gRacRunTime[lHorseNo] = 0;
		RunV.gRacRunWinDistance[lHorseNo] = 0;
		RunV.gRacRunResult[lHorseNo] = 0;
		RunV.gRacRunImageNo[lHorseNo] = 0;
		RunV.gRacRunHorseActionNo[lHorseNo] = 0;
		RunV.gRacRunJockeyActionNo[lHorseNo] = 0;
		RunV.gRacUserAction[lHorseNo] = string.Empty;
		RunV.gHorseAnimationFirstTime[lHorseNo] = false;
		gRacFinishCount = 0;
		gReplayList.Clear();
		gReplayPos = 0;

		// Race marks from the distance: gRacLastDistance[k] is 1200-200k m before the post
		// ([4] the last 400), gRacRunDistance the phases ([1] end of the start, [4] the final run, the
		// last 400).
		int k;
		for (k = 0; k <= 5; k++) RunV.gRacLastDistance[k] = (RunV.gRacDistance - (1200 - 200 * k)) * 100;
		RunV.gRacRunDistance[0] = 0;
		RunV.gRacRunDistance[1] = 20000;
		RunV.gRacRunDistance[2] = RunV.gRacDistance * 100 / 3;
		RunV.gRacRunDistance[3] = RunV.gRacDistance * 100 * 2 / 3;
		RunV.gRacRunDistance[4] = (RunV.gRacDistance - 400) * 100;
		RunV.gRacRunDistance[5] = RunV.gRacDistance * 100;
		RunV.gRacControlLFStart = 10000;
		RunV.gRacControlLFEnd = (RunV.gRacDistance - 400) * 100;
	}

	/// <summary>
	/// Adds one calculation step (gRunTempInterval ms) to every horse still running; a horse
	/// crossing the post in this step gets the part of the step it needed.
	/// </summary>
	public static void CalRacTime(int lMode)
	{
		int i;
		float lFinish;
		lFinish = RunV.gRacDistance * 100;
		for (i = 1; i <= RunV.gNoofRacingHorse; i++) {
			if (gRunFinish[i] == true) continue;
			if (gRunHor[i] >= lFinish) {
				float lPart = 1;
				if (gRunHor[i] - gRunLastHor[i] > 0) lPart = (lFinish - gRunLastHor[i]) / (gRunHor[i] - gRunLastHor[i]);
				gRunTime[i] += RunV.gRunTempInterval * lPart;
				gRunFinish[i] = true;
			} else {
				gRunTime[i] += RunV.gRunTempInterval;
			}
			RunV.gRacRunTime[i] = (int)Mathf.Round(gRunTime[i]);
		}
	}

	/// <summary>
	/// Orders the horses: finished horses by place, the others by distance run (gRacRunSortHor[1]
	/// is the leader). In a race (mode 1) horses that crossed the post get their place in
	/// gRacRunResult, by time, and the margin to the horse behind in gRacRunWinDistance.
	/// </summary>
	public static void SortHorse()
	{
		int i, j, t;
		int n = RunV.gNoofRacingHorse;
		int[] lOrder = new int[n + 1];
		bool[] lPlaced = new bool[n + 1];

		if (RunV.gRacMode == 1) {
			// New finishers, fastest time first
			while (true) {
				int lBest = 0;
				for (i = 1; i <= n; i++) {
					if (gRunFinish[i] == false) continue;
					bool lIn = false;
					for (j = 1; j <= gRacFinishCount; j++) if (RunV.gRacRunResult[j] == i) { lIn = true; break; }
					if (lIn) continue;
					if (lBest == 0 || gRunTime[i] < gRunTime[lBest] || (gRunTime[i] == gRunTime[lBest] && gRunHor[i] > gRunHor[lBest])) lBest = i;
				}
				if (lBest == 0) break;
				gRacFinishCount++;
				RunV.gRacRunResult[gRacFinishCount] = lBest;
				if (gRacFinishCount > 1) {
					int lPrev = RunV.gRacRunResult[gRacFinishCount - 1];
					float lMargin = (gRunTime[lBest] - gRunTime[lPrev]) / RunV.gRunTempInterval * gRunSpeed[lBest];
					RunV.gRacRunWinDistance[lPrev] = (int)Mathf.Round(lMargin);
				}
			}
		}

		// Placed horses keep their place in a race; a replay orders all by distance.
		int lStart = 0;
		if (RunV.gRacMode == 1) lStart = gRacFinishCount;
		for (j = 1; j <= lStart; j++) {
			lOrder[j] = RunV.gRacRunResult[j];
			lPlaced[RunV.gRacRunResult[j]] = true;
		}
		t = lStart;
		for (i = 1; i <= n; i++) {
			if (lPlaced[i]) continue;
			t++;
			lOrder[t] = i;
		}
		for (i = lStart + 2; i <= n; i++) {
			int lHor = lOrder[i];
			j = i - 1;
			while (j > lStart && gRunHor[lOrder[j]] < gRunHor[lHor]) {
				lOrder[j + 1] = lOrder[j];
				j--;
			}
			lOrder[j + 1] = lHor;
		}
		for (i = 1; i <= n; i++) RunV.gRacRunSortHor[i] = lOrder[i];

		t = 1;
		for (i = 1; i <= n; i++) if (gRunSpeed[i] > gRunSpeed[t]) t = i;
		RunV.gRacRunTheFastestHorseNo = t;
	}

	/// <summary>
	/// 1 while the horse is still improving (race count below characters 2-3 of its period), 2 at
	/// its peak (below characters 4-5), 3 once it declines: past characters 4-5 or older than its
	/// period type (character 1) + 3 years.
	/// </summary>
	public static int CheckHorseStatus(int lAgeRace, string lPeriod, int lAge)
	{
		int lType = (int)PubF.Val(PubF.Left(lPeriod, 1));
		int lPeak = (int)PubF.Val(PubF.Mid(lPeriod, 2, 2));
		int lEnd = (int)PubF.Val(PubF.Mid(lPeriod, 4, 2));

		if (lAgeRace >= lEnd || lAge > lType + 3) return 3;
		if (lAgeRace >= lPeak) return 2;
		return 1;
	}

	/// <summary>
	/// Race time in ms as text. Mode 1 (training info, results): "ss.hh" under a minute, else
	/// "m:ss.hh". Any other mode (race clock): always "m:ss.hh".
	/// </summary>
	public static string DispRacTime(double lTime, int lMode)
	{
		long lHund;
		long lMin;
		long lSec;
		lHund = (long)Math.Round(lTime / 10);
		lMin = lHund / 6000;
		lSec = (lHund / 100) % 60;
		lHund = lHund % 100;
		if (lMode == 1 && lMin == 0) return lSec.ToString() + "." + lHund.ToString("00");
		return lMin.ToString() + ":" + lSec.ToString("00") + "." + lHund.ToString("00");
	}

	/// <summary>
	/// The mane (1 to 6) that goes with a coat (1 to 13).
	/// </summary>
	public static int getHorseHair(int lHR)
	{
		if (lHR <= 0) return 1;
		return ((lHR - 1) % 6) + 1;
	}

	/// <summary>
	/// Keeps one replay step: every horse's distance, picture and lane.
	/// </summary>
	public static void StoreReplayStr()
	{
		int i;
		string lStr = string.Empty;
		for (i = 1; i <= RunV.gNoofRacingHorse; i++) {
			if (i > 1) lStr = lStr + "|";
			lStr = lStr + ((int)gRunHor[i]).ToString() + "," + RunV.gRacRunImageNo[i].ToString() + "," + ((int)gRunLane[i]).ToString();
		}
		gReplayList.Add(lStr);
	}

	/// <summary>
	/// The stable's Race button: picks a race for the current horse (by rating and its distance
	/// range), draws the gate of the user's horse and fills the per-horse list that MainF reads:
	/// the user's horse from getOnlineHorseStr, the others from ComHorseF with stats for the race's
	/// grade, a jockey and random silks.
	/// </summary>
	public static void PrepareRace()
	{
		int i, j;
		int lNo;
		int lMaxGrade;
		int lGrade;
		int lDistance;
		int lCount;
		int lStars;
		int[] lRace = new int[ComHorseF.gRaceList.Length];
		int[] lUsed = new int[RunV.gNoofRacingHorse + 1];
		string lStr;
		string[] lShirt;
		System.Random lRnd;

		gRacSeed = Environment.TickCount;
		lRnd = new System.Random(gRacSeed);

		HorseInfoF.getHorseFromCheckStr(HorseInfoF.gCurHORNo);

		// Grades open to the horse's rating: 1 up to 40, one more each 15 points, 8 at most.
		lMaxGrade = 1 + (HorseInfoF.gHORPoint[HorseInfoF.gCurHORNo] - 40) / 15;
		if (lMaxGrade < 1) lMaxGrade = 1;
		if (lMaxGrade > 8) lMaxGrade = 8;
		// An open race within the horse's distance range, else any open race.
		lCount = 0;
		for (j = 0; j <= 1 && lCount == 0; j++) {
			for (i = 1; i < ComHorseF.gRaceList.Length; i++) {
				if (ComHorseF.gRaceList[i] == "") continue;
				lGrade = (int)PubF.Val(ComHorseF.getRaceListValue(i, 6));
				lDistance = (int)PubF.Val(ComHorseF.getRaceListValue(i, 4));
				if (lGrade > lMaxGrade) continue;
				if (j == 0 && (lDistance < HorseInfoF.gHORMinDistance[HorseInfoF.gCurHORNo] || lDistance > HorseInfoF.gHORMaxDistance[HorseInfoF.gCurHORNo])) continue;
				lCount++;
				lRace[lCount] = i;
			}
		}
		RunV.gRacNo = lRace[lRnd.Next(1, lCount + 1)];
		RunV.gRacDistance = (int)PubF.Val(ComHorseF.getRaceListValue(RunV.gRacNo, 4));
		RunV.gRacLand = (int)PubF.Val(ComHorseF.getRaceListValue(RunV.gRacNo, 5));
		RunV.gRacClass = (int)PubF.Val(ComHorseF.getRaceListValue(RunV.gRacNo, 6));
		RunV.gRacINT = (int)PubF.Val(ComHorseF.getRaceListValue(RunV.gRacNo, 7));

		// The user rides unless a jockey was chosen (gRaceListSelectJockeyAI 1).
		if (RunV.gRaceListSelectJockeyAI != 1) RunV.gRaceListJockeyID = 0;
		RunV.gRacUserControlHorse = lRnd.Next(1, RunV.gNoofRacingHorse + 1);

		for (i = 1; i <= RunV.gNoofRacingHorse; i++) {
			RunV.gRacRunSortHor[i] = i;
			if (i == RunV.gRacUserControlHorse) {
				RunV.gRacComputerControl[i] = (RunV.gRaceListSelectJockeyAI == 1);
				gRacHorseCheckStr[i] = PubF.EncodeStr("1/" + HorseInfoF.getOnlineHorseStr());
				continue;
			}
			RunV.gRacComputerControl[i] = true;

			// A different computer horse for every gate.
			do {
				lNo = lRnd.Next(1, ComHorseF.gComHorse.Length);
				for (j = 1; j < i; j++) if (lUsed[j] == lNo) break;
			} while (j < i && ComHorseF.gComHorse.Length - 1 >= RunV.gNoofRacingHorse);
			lUsed[i] = lNo;
			lStars = (int)PubF.Val(ComHorseF.getHorseValue(lNo, 0));
			lShirt = ComHorseF.RandomShirt().Split(new string[] { PubF.gSep }, StringSplitOptions.None);
			lDistance = RunV.gRacDistance + (lRnd.Next(5) - 2) * 200;
			int lSpeed = 980 + RunV.gRacClass * 6 + lStars * 5 + lRnd.Next(31);
			int lPower = 250 + RunV.gRacClass * 10 + lStars * 5 + lRnd.Next(41);
			int lWeight = lRnd.Next(430, 501);
			int lMethod = lRnd.Next(1, 5);

			lStr = "0/" + "/";
			lStr = lStr + lShirt[4] + "/" + lShirt[5] + "/" + lShirt[6] + "/" + lShirt[7] + "/";
			lStr = lStr + lShirt[8] + "/" + lShirt[9] + "/" + lShirt[10] + "/" + lShirt[11] + "/";
			lStr = lStr + lShirt[0] + "/" + lShirt[1] + "/" + lShirt[2] + "/" + lShirt[3] + "/";
			lStr = lStr + PubF.CStr(lRnd.Next(1, ComHorseF.gComJockey.Length)) + "/";
			lStr = lStr + PubF.gStrToUTF8(ComHorseF.getHorseValue(lNo, PubF.gHorseArrID)) + "/";
			lStr = lStr + PubF.CStr(lStars) + "/" + PubF.CStr(40 + RunV.gRacClass * 15) + "/";
			lStr = lStr + ComHorseF.getHorseValue(lNo, 5) + "/" + ComHorseF.getHorseValue(lNo, 6) + "/";
			lStr = lStr + "0/0/0/0/";
			lStr = lStr + PubF.CStr(lSpeed) + "/" + PubF.CStr(lSpeed) + "/0/";
			lStr = lStr + PubF.CStr(lPower) + "/" + PubF.CStr(lPower) + "/0/";
			lStr = lStr + PubF.CStr(lRnd.Next(40, 81) + RunV.gRacClass * 2) + "/" + PubF.CStr(lRnd.Next(40, 81) + RunV.gRacClass * 2) + "/" + PubF.CStr(lRnd.Next(40, 81) + RunV.gRacClass * 2) + "/";
			lStr = lStr + "12040/3/0/";
			lStr = lStr + PubF.CStr(lWeight) + "/" + PubF.CStr(lWeight - 10) + "/" + PubF.CStr(lWeight + 10) + "/";
			lStr = lStr + PubF.CStr(lDistance) + "/" + PubF.CStr(lDistance - 400) + "/" + PubF.CStr(lDistance + 400) + "/";
			lStr = lStr + "0/0/0/";
			lStr = lStr + PubF.CStr(lMethod) + "/" + PubF.CStr(lMethod) + "/1/" + PubF.CStr(lRnd.Next(2)) + "/";
			gRacHorseCheckStr[i] = PubF.EncodeStr(lStr);
		}

		// Cleared again by MainF.RaceFinishProc when the race is settled.
		HorseInfoF.gHORisRacing[HorseInfoF.gCurHORNo] = 1;
		HorseInfoF.SaveHorseInfo(HorseInfoF.gCurHORNo);
		HorseInfoF.ReEncodeData();
		HorseInfoF.SaveSecurityInfo();
		HorseInfoF.SaveSystemInfo();
		HorseInfoF.DataSave();
	}

	/// <summary>
	/// Back from PubF.gStrToUTF8: the characters are the UTF-8 bytes.
	/// </summary>
	public static string UTF8ToStr(string lStr)
	{
		byte[] lBytes = new byte[lStr.Length];
		int i;
		for (i = 0; i < lStr.Length; i++) lBytes[i] = (byte)lStr[i];
		return System.Text.Encoding.UTF8.GetString(lBytes);
	}
}
