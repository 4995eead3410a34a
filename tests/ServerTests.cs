using System;
using System.IO;
using UnityEngine;
using Xunit;

// The login (U01) through the stable, DataProcF, NetF and the server stand-in on loopback.
public class ServerTests
{
	// The stable's refresh button, once the stable takes clicks again after a message.
	static void Refresh()
	{
		Player.Frames(12);
		Player.Click(900, 470);
		// The connect bar must show at once after the click, proving the refresh began a request.
		Assert.True(DataProcF.gShowConnectBar);
		GameHarness.RunUntil(() => !DataProcF.gShowConnectBar);
		Player.Frame();
	}

	[Fact]
	public void LoginMakesAnAccountThenFindsItAgain()
	{
		GameHarness.NewGame();
		GameHarness.ToStable();
		GameServer.Account a = GameHarness.Server.GetAccount(HorseInfoF.gUserID);
		Assert.Equal(a.MemberID, HorseInfoF.gUserLoginID);
		Assert.Equal(GameServer.Server.StartCredits, HorseInfoF.gCredits);
		Assert.True(GameHarness.Shows(TxtF.MSG_NewUser1));
		Assert.False(HorseInfoF.gRefreshButton);
		string lHorse = HorseInfoF.gHORName[1];
		GameHarness.CloseMessage();
		Assert.Empty(Player.Errors);

		GameHarness.Server.SetCoin(a.UserID, 7);
		GameHarness.Reopen();
		GameHarness.ToStable();
		Assert.Equal(a.UserID, HorseInfoF.gUserID);
		Assert.Equal(0, MsgBoxF.gMessageMode);
		// The coin set on the server while the game was closed shows up on the stable after the
		// next login.
		Assert.True(GameHarness.Shows("label \"7\" at (861,480"));
		Assert.Empty(Player.Errors);

		// Same device, lost saved game: the account is restored ("R") with its coin and first horse.
		GameHarness.Reopen(lostSave: true);
		GameHarness.ToStable();
		Assert.Equal(a.UserID, HorseInfoF.gUserID);
		Assert.Equal(7, HorseInfoF.gCoin);
		Assert.Equal(lHorse, HorseInfoF.gHORName[1]);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void NewAccountStartsWithEveryRecordAtZero()
	{
		GameHarness.NewGame();
		// Nonzero values set before login must be cleared by the new account's answer.
		HorseInfoF.gUserG3 = 4;
		HorseInfoF.gUserJG3 = 4;
		GameHarness.ToStable();
		Assert.Equal(0, HorseInfoF.gUserG3);
		Assert.Equal(0, HorseInfoF.gUserJG3);
	}

	[Fact]
	public void LoginWithoutServerTimesOutThenRefreshLogsIn()
	{
		GameHarness.NewGame(withServer: false);
		GameHarness.ToStable();
		Assert.True(GameHarness.Shows(TxtF.MSG_LoginFault1));
		Assert.Equal(0, HorseInfoF.gUserID);
		GameHarness.CloseMessage();
		Player.Frames(12);
		Assert.True(GameHarness.Shows("texture HI_diamond_refresh_bth"));

		GameHarness.Server = GameServer.Server.Start(LangF.gSysIPAddress);
		Refresh();
		Assert.NotNull(GameHarness.Server.GetAccount(HorseInfoF.gUserID));
		Assert.True(GameHarness.Shows(TxtF.MSG_NewUser1));
		Assert.False(HorseInfoF.gRefreshButton);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void LoginRefusedWhenBlockedThenOutOfDateLeadsToStore()
	{
		GameHarness.NewGame();
		GameHarness.ToStable();
		GameHarness.CloseMessage();
		GameHarness.Server.SetBlocked(HorseInfoF.gUserID, true);
		GameHarness.Reopen();
		GameHarness.ToStable();
		Assert.True(GameHarness.Shows(TxtF.MSG_AccountBlock));
		Assert.True(HorseInfoF.gRefreshButton);
		GameHarness.CloseMessage();

		GameHarness.Server.SetBlocked(HorseInfoF.gUserID, false);
		// With the server reporting version 9.9, the login leads to an update message; closing it
		// opens the store link and asks the program to quit.
		GameHarness.Server.Version = "9.9";
		Refresh();
		Assert.True(GameHarness.Shows("(ver. 9.9)"));
		TextWriter lConsole = Console.Out;
		StringWriter lOut = new StringWriter();
		Console.SetOut(lOut);
		try { GameHarness.CloseMessage(); }
		finally { Console.SetOut(lConsole); }
		Assert.Contains("OpenURL " + LangF.gAndroidDownloadLink, lOut.ToString());
		Assert.True(Player.QuitRequested);
		Assert.Empty(Player.Errors);
	}
}
