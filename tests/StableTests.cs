/*
 * Tests that drive the game through GameHarness and Player by clicking screen coordinates,
 * stepping frames and checking the static HorseInfoF state and the drawn labels. RestartToStable
 * and BuyHorses set up reopened or larger stables. Names and ShowsLabel read back the results.
 * Each test starts with ToOpenStable because the game state is static and shared.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StableTests
{
	// The saved game opened again: statics and server lost, so the stable shows what the save holds.
	static void RestartToStable()
	{
		GameHarness.Restart();
		GameHarness.ToStable();
		// A message shown on reopening would cover the stable, so it is closed whenever
		// gMessageMode is above zero.
		if (MsgBoxF.gMessageMode > 0) GameHarness.CloseMessage();
		Player.Frames(12);
	}

	// Buys horses in the BuyHorse scene with diamonds the server hands out at the next login.
	static void BuyHorses(int n)
	{
		// n coins go to the current user's server account, one for each purchase. The server is
		// held aside during Restart and put back before ToStable.
		GameHarness.Server.SetCoin(HorseInfoF.gUserID, n);
		GameServer.Server lServer = GameHarness.Server;
		GameHarness.Server = null;
		GameHarness.Restart(false);
		GameHarness.Server = lServer;
		GameHarness.ToStable();
		Player.Click(800, 430);
		GameHarness.RunUntil(() => Player.Scene == "BuyHorse" && !MsgBoxF.gShowLoadingBar);
		Player.Frames(2);
		if (MsgBoxF.gMessageMode > 0) GameHarness.CloseMessage(false);
		// Each purchase waits for gBuyHorseStatus 1 with the connect bar gone, then waits for it
		// to return to 0, so one buy ends before the next starts. BuyHorses(10) on a one-horse
		// stable gives the 11/11 count.
		for (int i = 0; i < n; i++)
		{
			Player.Frames(12);
			Player.Click(595, 506);
			GameHarness.RunUntil(() => BuyHorseF.gBuyHorseStatus == 1 && !DataProcF.gShowConnectBar);
			Player.Frames(12);
			Player.Click(488, 506);
			GameHarness.RunUntil(() => BuyHorseF.gBuyHorseStatus == 0);
		}
		Player.Frames(12);
		Player.Click(900, 40);
		GameHarness.RunUntil(() => Player.Scene == "HorseInfo" && !MsgBoxF.gShowLoadingBar);
		Player.Frames(12);
	}

	static string Names()
	{
		// Horse arrays are 1-based up to gUserNoofHorse, so three horses A, B and C give "A,B,C",
		// and no horses give an empty string.
		return string.Join(",", Enumerable.Range(1, HorseInfoF.gUserNoofHorse).Select(i => HorseInfoF.gHORName[i]));
	}

	static bool ShowsLabel(string text, string at)
	{
		// The pattern stops after the given coordinates and a comma, so whatever follows them in
		// the drawn label is not compared.
		return GameHarness.Shows("label \"" + text + "\" at (" + at + ",");
	}

	[Fact]
	public void StartShowsTheLoggedInHorseCreditsAndDetails()
	{
		GameHarness.ToOpenStable();
		GameServer.Account lAccount = GameHarness.Server.GetAccount(HorseInfoF.gUserID);
		Assert.Equal(lAccount.DeviceID, SystemInfo.deviceUniqueIdentifier);
		Assert.True(ShowsLabel(HorseInfoF.gHORName[1], "455,14"));
		Assert.True(ShowsLabel("1/1", "455,44"));
		Assert.True(ShowsLabel(lAccount.Credits.ToString(), "861,530"));
		// No region screen on first start: this version takes its fixed location and language.
		Assert.False(GameHarness.Shows(TxtF.TXT_SelectRegion));
		Assert.Equal(LangF.gSpecialLOCID, HorseInfoF.gUserLOCID);

		Player.Click(800, 150);
		Player.Frame();
		Assert.True(ShowsLabel(TxtF.TXT_Speed, "41,56"));
		Assert.True(ShowsLabel(HorseInfoF.gHORFather[1], "158,418"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void RenamedHorseSurvivesARestartButATamperedRecordIsRefused()
	{
		GameHarness.ToOpenStable();
		Player.Click(320, 40);
		Player.Type("Blue Moon");
		Player.Frames(5);
		Assert.True(ShowsLabel("Blue Moon", "455,14"));
		// A name over 20 characters is refused with the message and not saved.
		Player.Frames(30);
		Player.Click(320, 40);
		Player.Type("Abcdefghijklmnopqrstu");
		Player.Frames(5);
		Assert.True(GameHarness.Shows(TxtF.MSG_NameLength));
		GameHarness.CloseMessage();
		Assert.Equal("Blue Moon", HorseInfoF.gHORName[1]);

		RestartToStable();
		Assert.Equal(1, HorseInfoF.gUserNoofHorse);
		Assert.True(ShowsLabel("Blue Moon", "455,14"));
		// After the restart, the count, the name and the 3000 credits all come from the save.
		Assert.True(ShowsLabel("3000", "861,530"));

		// A horse record changed without its checksum is not loaded.
		HorseInfoF.gHORName[1] = "Cheat";
		HorseInfoF.SaveHorseInfo(1);
		RestartToStable();
		Assert.NotEqual("Cheat", HorseInfoF.gHORName[1]);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void PrevNextPagesAndMovesInTheHorseList()
	{
		GameHarness.ToOpenStable();
		BuyHorses(10);
		Assert.True(ShowsLabel("11/11", "455,44"));
		Player.Click(527, 37);
		Player.Frames(12);
		// The value at (375,70) goes from 11 to 1 with the button at (412,485), and back to 11
		// with the one at (665,485).
		Assert.True(ShowsLabel("11", "375,70"));
		Player.Click(412, 485);
		Player.Frames(12);
		Assert.True(ShowsLabel("1", "375,70"));
		Player.Click(665, 485);
		Player.Frames(12);
		Assert.True(ShowsLabel("11", "375,70"));
		Player.Click(412, 485);
		Player.Frames(12);
		Player.Click(400, 89);
		Player.Frames(12);
		Player.Click(634, 34);
		Player.Frames(12);
		Assert.True(ShowsLabel("2/11", "455,44"));
		Player.Click(420, 34);
		Player.Frames(12);
		Assert.Equal(1, HorseInfoF.gCurHORNo);

		string lFirst = HorseInfoF.gHORName[1], lSecond = HorseInfoF.gHORName[2];
		Player.Click(580, 485);
		Player.Frames(12);
		Assert.Equal(2, HorseInfoF.gCurHORNo);
		// The button at (580,485) swaps horses 1 and 2, and the selection follows the moved horse
		// to slot 2. The saved order must match after a restart.
		Assert.Equal(lSecond + "," + lFirst, string.Join(",", HorseInfoF.gHORName[1], HorseInfoF.gHORName[2]));
		string lOrder = Names();
		RestartToStable();
		Assert.Equal(lOrder, Names());
		Player.Click(527, 37);
		Player.Frames(12);
		Player.Click(634, 34);
		Player.Frames(12);
		// With slot 2 selected, (500,485) moves that horse up, so lFirst returns to slot 1 and the
		// selection goes with it.
		Player.Click(500, 485);
		Player.Frames(12);
		Assert.Equal(1, HorseInfoF.gCurHORNo);
		Assert.Equal(lFirst, HorseInfoF.gHORName[1]);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void RetireAsksFirstThenRemovesTheHorseForGood()
	{
		GameHarness.ToOpenStable();
		BuyHorses(1);
		Player.Click(800, 520);
		Player.Frame();
		GameHarness.CloseMessage(false);
		Player.Frames(12);
		Assert.Equal(2, HorseInfoF.gUserNoofHorse);

		string lKept = HorseInfoF.gHORName[2];
		// (420,34) selects horse 1, so after confirming, the horse from slot 2 is the only one
		// left and is the one shown.
		Player.Click(420, 34);
		Player.Frames(12);
		Player.Click(800, 520);
		Player.Frame();
		GameHarness.CloseMessage(true);
		Player.Frames(12);
		Assert.Equal(1, HorseInfoF.gUserNoofHorse);
		Assert.True(ShowsLabel(lKept, "455,14"));

		RestartToStable();
		Assert.Equal(1, HorseInfoF.gUserNoofHorse);
		Assert.True(ShowsLabel(lKept, "455,14"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TrackLandPiecesTakeTheLandSourcesMaterials()
	{
		GameHarness.ToOpenStable();
		Material[] lLand = GameObject.Find("Track_Land08_Source").GetComponent<Renderer>().materials;
		// Assert.Same needs the very same array object, not equal contents.
		Assert.Same(lLand, GameObject.Find("Track_Land14_SM1").GetComponent<Renderer>().sharedMaterials);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void InfoOpensTheMessageScreenAndBackReturnsWithTheNoticeSeen()
	{
		GameHarness.ToOpenStable();
		Assert.True(GameHarness.Shows("texture HI_btn_NOTICE_frame_light"));
		Player.Click(900, 235);
		GameHarness.RunUntil(() => Player.Scene == "Message" && !MsgBoxF.gShowLoadingBar);
		Player.Frames(12);
		Assert.True(GameHarness.Shows("texture MG_bg_cut_1"));
		Player.Click(900, 40);
		GameHarness.RunUntil(() => Player.Scene == "HorseInfo" && !MsgBoxF.gShowLoadingBar);
		Player.Frames(2);
		Assert.False(GameHarness.Shows("texture HI_btn_NOTICE_frame_light"));
		Assert.Empty(Player.Errors);
	}
}
