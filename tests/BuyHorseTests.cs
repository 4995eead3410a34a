using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BuyHorseTests
{
	// From the Logo scene to the BuyHorse scene, the new player's greeting and the ad offer turned down.
	static void ToBuyHorse()
	{
		GameHarness.ToOpenStable();
		Tap(797, 432);
		Settle();
		Assert.Equal("BuyHorse", Player.Scene);
		Assert.True(GameHarness.Shows(TxtF.Adv_10_ToHorse));
		GameHarness.CloseMessage(false);
		Player.Frames(12);
	}

	static void Tap(float x, float y)
	{
		Player.Click(x, y);
		Player.Frames(12);
	}

	static void Settle()
	{
		GameHarness.RunUntil(() => !DataProcF.gShowConnectBar && !MsgBoxF.gShowLoadingBar);
		Player.Frames(12);
	}

	static int Sent(string tag)
	{
		// Counts under a lock on the request list itself, and needs the tag followed by a space,
		// so "B01F" does not also count a longer tag that starts with it.
		lock (GameHarness.Server.Requests) return GameHarness.Server.Requests.Count(r => r.StartsWith(tag + " "));
	}

	static void TypeInto(string text)
	{
		Player.Type(text);
		Player.Frames(2);
	}

	[Fact]
	public void BuyingTakesACoinAndGoesToTheShopWithoutOne()
	{
		ToBuyHorse();
		Tap(595, 505);
		Assert.True(GameHarness.Shows(TxtF.MSG_NoCoin1));
		GameHarness.CloseMessage();
		Settle();
		Assert.Equal("Shop", Player.Scene);
		Assert.Equal("BuyHorse", ShopF.gBackScreen);
		Assert.Equal(0, Sent("B01F"));

		Tap(911, 40);
		Settle();
		Assert.Equal("BuyHorse", Player.Scene);
		Assert.True(GameHarness.Shows(TxtF.Adv_10_ToHorse));
		TextWriter lConsole = Console.Out;
		StringWriter lOut = new StringWriter();
		// Console output is captured to see the ad call, and restored in finally so a failing step
		// does not leave later tests writing into this StringWriter.
		Console.SetOut(lOut);
		try { GameHarness.CloseMessage(); Player.Frames(12); }
		finally { Console.SetOut(lConsole); }
		Assert.Contains("Ad shown: rewarded video", lOut.ToString());
		GameHarness.Server.SetCoin(HorseInfoF.gUserID, 2);
		HorseInfoF.gCoin = 2;
		Tap(595, 505);
		Settle();
		Assert.Equal(1, BuyHorseF.gBuyHorseStatus);
		Assert.Equal(2, HorseInfoF.gUserNoofHorse);
		Assert.True(GameHarness.Shows("texture RTexHorse"));
		Tap(707, 505);
		Assert.True(GameHarness.Shows(TxtF.MSG_ConfirmGiveup1));
		GameHarness.CloseMessage();
		Player.Frames(12);
		Assert.Equal(1, HorseInfoF.gUserNoofHorse);

		Tap(595, 505);
		Settle();
		string name = HorseInfoF.gHORName[2];
		Tap(488, 505);
		Assert.Equal(0, BuyHorseF.gBuyHorseStatus);
		// Worked count: two coins and two buys, one given up and one kept, leave none on the
		// server.
		Assert.Equal(0, GameHarness.Server.GetAccount(HorseInfoF.gUserID).Coin);
		Tap(911, 40);
		Settle();
		Assert.Equal("HorseInfo", Player.Scene);
		Assert.True(GameHarness.Shows("\"" + name + "\""));
		Assert.True(GameHarness.Shows("label \"2/2\""));
		Assert.True(GameHarness.Shows("label \"0\" at (861,480"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void MemberIDAndKeyCodeAreCheckedBeforeSending()
	{
		ToBuyHorse();
		GameHarness.Server.AddGift(HorseInfoF.gUserID, 3);
		GameServer.Account friend = GameHarness.Server.AddMember();
		string code = GameHarness.Server.IssueKeyCode(5);
		Tap(911, 172);
		Settle();
		// The gift list is one longer than the number of gifts: one gift gives a length of 2 here,
		// and the single transfer below leaves 1.
		Assert.Equal(2, BuyHorseF.gGiftID.Length);

		Tap(635, 529);
		// Each malformed member ID must be refused in the game, with no U05 request reaching the
		// server.
		foreach (string bad in new[] { "", "ABCDE-1002", "ABCDE.10021002100210021", "ABCDEF1002", "ABCDE.X" })
		{
			TypeInto(bad);
			Tap(700, 287);
			Assert.True(GameHarness.Shows(TxtF.MSG_MemberIDNotFound), bad);
			GameHarness.CloseMessage();
			Tap(695, 198);
		}
		Assert.Equal(0, Sent("U05"));
		TypeInto(friend.MemberID.ToLower());
		Tap(700, 287);
		GameHarness.CloseMessage();
		Settle();
		Assert.True(GameHarness.Shows(TxtF.MSG_TransferHorseSuccess));
		Assert.Single(friend.Gifts);
		Assert.Single(BuyHorseF.gGiftID);
		GameHarness.CloseMessage();
		Player.Frames(12);

		Tap(911, 172);
		foreach (string bad in new[] { "", "ABCD-1234", "ABCDEFGHIJKLM" })
		{
			TypeInto(bad);
			Tap(700, 287);
			Assert.True(GameHarness.Shows(TxtF.MSG_KeyCodeNotFound), bad);
			GameHarness.CloseMessage();
			Tap(695, 198);
		}
		Assert.Equal(0, Sent("B03"));
		TypeInto(code.ToLower());
		Tap(700, 287);
		Settle();
		Assert.Equal(0, BuyHorseF.gKeyCodeToHorse);
		Assert.Equal(2, HorseInfoF.gUserNoofHorse);
		// The key code was issued for horse 5, which becomes the second horse in the stable.
		Assert.Equal(5, HorseInfoF.gHORID[2]);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void AClaimedGiftMovesIntoTheStable()
	{
		ToBuyHorse();
		for (int i = 1; i <= 11; i++) GameHarness.Server.AddGift(HorseInfoF.gUserID, i);
		Tap(911, 172);
		Settle();
		Tap(787, 25);
		// With 11 gifts the tap at (787,25) moves the list start to the 11th, the gift that the
		// taps below claim.
		Assert.Equal(11, BuyHorseF.gGiftStart);
		Tap(400, 117);
		Tap(220, 529);
		GameHarness.CloseMessage();
		Settle();
		Assert.Equal(1, BuyHorseF.gGiftStart);
		Assert.Equal(11, BuyHorseF.gGiftID.Length);
		Assert.Equal(1, BuyHorseF.gBuyHorseScreen);
		Assert.Equal(11, HorseInfoF.gHORID[2]);
		// After the claim 10 gifts stay on the server, and gGiftID keeps its extra slot, giving
		// 11.
		Assert.Equal(10, GameHarness.Server.GetAccount(HorseInfoF.gUserID).Gifts.Count);

		Tap(911, 40);
		Tap(911, 40);
		Settle();
		Assert.Equal("HorseInfo", Player.Scene);
		Assert.True(GameHarness.Shows("\"" + HorseInfoF.gHORName[2] + "\""));
		Assert.True(GameHarness.Shows("label \"2/2\""));
		Assert.Empty(Player.Errors);
	}
}
