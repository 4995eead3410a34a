using System;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class ShopTests
{
	// From the Logo scene to the shop through the stable's Shop button, every message closed.
	static void ToShop()
	{
		GameHarness.ToOpenStable();
		Player.Click(911, 106);
		GameHarness.RunUntil(() => Player.Scene == "Shop" && !MsgBoxF.gShowLoadingBar);
		Player.Frames(12);
	}

	static bool Idle()
	{
		return !DataProcF.gShowConnectBar && InAppF.gBuyStatus == 0 && New_ResultLogger.gInAppStatus == 0;
	}

	static GameServer.Account Account()
	{
		return GameHarness.Server.GetAccount(HorseInfoF.gUserID);
	}

	[Fact]
	public void UnpaidPackEndsInFailureMessageAndBackReturnsToStable()
	{
		ToShop();
		long credits = HorseInfoF.gCredits;
		// Without GoogleIAB.PayNextPurchase before it, the purchase ends in failure: the P01C
		// request goes out, no P02F confirmation follows, and the credits stay as they were.
		Player.Click(218, 150);
		Assert.Equal(1, InAppF.gBuyStatus);
		GameHarness.RunUntil(() => Idle() && MsgBoxF.gMessageMode > 0);
		Assert.True(GameHarness.Shows(TxtF.MSG_BuyError));
		Assert.Equal(credits, HorseInfoF.gCredits);
		Assert.True(GameHarness.Shows("\"" + credits + "\""));
		Assert.Contains(GameHarness.Server.Requests, r => r.StartsWith("P01C"));
		Assert.DoesNotContain(GameHarness.Server.Requests, r => r.StartsWith("P02F"));

		GameHarness.CloseMessage();
		Player.Frames(12);
		Player.Click(911, 40);
		GameHarness.RunUntil(() => Player.Scene == "HorseInfo");
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void PaidPackIsConfirmedByServerAndCreditsRiseByThePack()
	{
		ToShop();
		long credits = HorseInfoF.gCredits;
		GoogleIAB.PayNextPurchase();
		Player.Click(218, 239);
		GameHarness.RunUntil(() => InAppF.gBuyStatus == 6);
		Assert.Contains(GameHarness.Server.Requests, r => r.StartsWith("P02F") && r.Contains("item 2"));
		// At status 6 the P02F confirmation for item 2 has gone out but the credits have not yet
		// risen; the pack adds 300 only once the success message is up.
		Assert.Equal(credits, HorseInfoF.gCredits);
		GameHarness.RunUntil(() => Idle() && InAppF.gBuyStatus == 0 && MsgBoxF.gMessage[1] == TxtF.MSG_BuySuccess);
		Assert.Equal(credits + 300, HorseInfoF.gCredits);
		Assert.Equal(credits + 300, Account().Credits);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void PaymentPageAndRefreshReadTheServersBalance()
	{
		ToShop();
		long credits = HorseInfoF.gCredits;
		TextWriter lOut = Console.Out;
		StringWriter lLog = new StringWriter();
		Console.SetOut(lLog);
		try { Player.Click(911, 172); }
		finally { Console.SetOut(lOut); }
		Assert.NotEmpty(PubF.gBabiLink);
		Assert.Contains("OpenURL " + PubF.gBabiLink, lLog.ToString());
		Account().Coin = 7;
		Account().PendingCredits = 200;
		// The payment page's refresh (U02F) brings in the coin and adds the pending 200 credits.
		GameHarness.RunUntil(() => GameHarness.Server.Requests.Any(r => r.StartsWith("U02F")) && !DataProcF.gShowConnectBar);
		Assert.Equal(7, HorseInfoF.gCoin);
		Assert.Equal(credits + 200, HorseInfoF.gCredits);

		GameHarness.Server.SetCoin(HorseInfoF.gUserID, 40);
		Player.Frames(12);
		Player.Click(911, 106);
		GameHarness.RunUntil(() => HorseInfoF.gCoin == 40 && !DataProcF.gShowConnectBar);
		Assert.True(GameHarness.Shows("\"40\""));
		// The later refresh reads the coin 40 but leaves credits at +200, so the pending credits
		// are not added a second time.
		Assert.Equal(credits + 200, HorseInfoF.gCredits);
		Assert.Empty(Player.Errors);
	}
}
