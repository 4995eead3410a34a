using System.Linq;
using UnityEngine;
using Xunit;

// The race (MainF, RunF) from the stable's Race button to the result and back.
public class RaceTests
{
	// From the Logo scene through the stable's Race button and its Ride or Hire to the race scene, its messages answered yes.
	static MainF ToRace(bool hire = false)
	{
		GameHarness.ToOpenStable();
		Player.Click(797, 61);
		Player.Frame();
		Assert.True(GameHarness.Shows(TxtF.MSG_SelectJockey) && Player.Scene == "HorseInfo");
		Player.Click(hire ? 581 : 361, 335);
		if (MsgBoxF.gMessageMode == 2) GameHarness.CloseMessage();
		GameHarness.RunUntil(() => Player.Scene == "Race" && !MsgBoxF.gShowLoadingBar, 200);
		return Player.Get<MainF>();
	}

	static int User { get { return RunV.gRacUserControlHorse; } }

	// Runs the race on; the player whips once in the last 400 m when whip is true.
	static void RunOn(MainF race, int frames, bool whip)
	{
		for (int i = 0; i < frames && !race.lResultScreen; i++)
		{
			if (whip && !RunF.gRunSprint[User] && RunV.gRacStatus == 8 && RunV.gRacRunHor[User] >= RunV.gRacRunDistance[4]) { Player.Click(827, 450); i++; }
			else Player.Frame();
		}
	}

	[Fact]
	public void RaceFromStableEndsInResultSentAndBackToStable()
	{
		MainF race = ToRace();
		int horse = HorseInfoF.gCurHORNo;
		int races = HorseInfoF.gHORAgeRace[horse];
		int rating = HorseInfoF.gHORPoint[horse];
		Assert.InRange(rating, 60, 200);
		long credits = HorseInfoF.gCredits;
		GameHarness.RunUntil(() => RunV.gRacStatus == 6 && race.lGateMovePosX > 400, 100);
		Assert.True(GameHarness.Shows("texture GO_btn_stop at (705,357"));
		Player.Click(799, 451);
		Assert.True(race.lGateResultPer > 0);
		GameHarness.RunUntil(() => RunV.gRacStatus == 8, 300);
		RunOn(race, 4000, true);
		Assert.True(race.lResultScreen);
		float replay = Time.time;
		GameHarness.RunUntil(() => Time.time > replay + SoundF.AudSource[1].clip.length);
		Assert.True(SoundF.AudSource[1].isPlaying);

		int[] order = Enumerable.Range(1, RunV.gNoofRacingHorse).Select(k => RunV.gRacRunResult[k]).ToArray();
		Assert.Equal(Enumerable.Range(1, RunV.gNoofRacingHorse), order.OrderBy(h => h));
		for (int k = 2; k <= RunV.gNoofRacingHorse; k++) Assert.True(RunV.gRacRunTime[order[k - 1]] >= RunV.gRacRunTime[order[k - 2]] && RunV.gRacRunTime[order[k - 2]] > 0);
		int place = RunV.gResultRunNo;
		Assert.Equal(User, order[place - 1]);
		Assert.True(GameHarness.Shows("\"" + TxtF.TXT_Rank + " " + place + "\""));
		Assert.True(GameHarness.Shows("\"" + TxtF.TXT_FinishTime + " " + RunF.DispRacTime(RunV.gRacRunTime[User], 1) + "\""));
		Assert.True(GameHarness.Shows("\"+" + MainF.gWinActualCredits + "\""));

		// The result reaches the server; then the ad offer for 5 credits, declined.
		GameHarness.RunUntil(() => MsgBoxF.gMessageMode == 2);
		Assert.True(GameHarness.Shows(TxtF.Adv_10));
		Assert.Contains(GameHarness.Server.GetAccount(HorseInfoF.gUserID).Results, r => r.StartsWith("race " + RunV.gRacNo + " horse " + HorseInfoF.gHORID[horse] + " place " + place + " "));
		Player.Click(860, 590);
		Assert.Equal(0, MsgBoxF.gMessageMode);

		Player.Frames(12);
		Player.Click(887, 51);
		GameHarness.RunUntil(() => Player.Scene == "HorseInfo" && !MsgBoxF.gShowLoadingBar, 200);
		Player.Frames(5);
		HorseInfoF.getHorseFromCheckStr(horse);
		Assert.Equal(races + 1, HorseInfoF.gHORAgeRace[horse]);
		Assert.True(place < 4 || HorseInfoF.gHORPoint[horse] <= rating);
		Assert.Equal(1, HorseInfoF.gHORFirst[horse] + HorseInfoF.gHORSecond[horse] + HorseInfoF.gHORThird[horse] + HorseInfoF.gHORLost[horse]);
		Assert.Equal(credits + MainF.gWinActualCredits, HorseInfoF.gCredits);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void PlayerActionsChangeTheDistanceAgainstTheSameRace()
	{
		ToRace();
		int seed = RunF.gRacSeed;
		float[] run = new float[3];
		// The same race (gRacSeed) without an action, with faster, with slower pressed once at the start.
		for (int pass = 0; pass < 3; pass++)
		{
			if (pass > 0) { Player.Open("Race"); Player.Frame(); }
			GameHarness.RunUntil(() => RunV.gRacStatus == 8, 300);
			if (pass == 0) Player.Frames(2);
			else Player.Click(pass == 1 ? 827 : 133, 450);
			Player.Frames(300);
			run[pass] = RunF.gRunHor[User];
			Assert.Equal(seed, RunF.gRacSeed);
		}
		Assert.True(run[1] > run[0] && run[0] > run[2], string.Join(" ", run));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void HiredJockeyRaceJumpsToTheLast400()
	{
		MainF race = ToRace(true);
		Assert.False(RunV.gRacControlView);
		Assert.InRange(RunV.gRaceListJockeyID, 1, ComHorseF.gComJockey.Length - 1);
		GameHarness.RunUntil(() => RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > 0, 200);
		Assert.True(GameHarness.Shows("texture GO_last_m_box at (800,15"));
		Player.Click(875, 41);
		Player.Frame();
		Assert.True(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] >= RunV.gRacLastDistance[4]);
		RunOn(race, 800, false);
		Assert.True(race.lResultScreen);
		Assert.Equal(RunV.gRaceListJockeyID, RunV.gRacUserJockeyID[User]);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void HorseStatusAndRaceTimeRules()
	{
		// Period "21545": type 2, peak from race 15, decline from race 45 or past age 5.
		Assert.Equal(1, RunF.CheckHorseStatus(14, "21545", 5));
		Assert.Equal(2, RunF.CheckHorseStatus(15, "21545", 5));
		Assert.Equal(3, RunF.CheckHorseStatus(45, "21545", 3));
		Assert.Equal(3, RunF.CheckHorseStatus(0, "21545", 6));
		// Milliseconds: seconds and hundredths under a minute, minutes past it; the race clock always with minutes.
		Assert.Equal("29.00", RunF.DispRacTime(29000, 1));
		Assert.Equal("1:27.35", RunF.DispRacTime(87354, 1));
		Assert.Equal("0:02.02", RunF.DispRacTime(2020, 0));
	}
}
