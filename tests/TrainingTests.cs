/*
 * Tests for the Train and item panels, the Blue Fire pick and paid special training. They click
 * panel coordinates and then check the credits and the per-horse HorseInfoF arrays indexed by the
 * selected horse.
 */
using System;
using Prime31;
using UnityEngine;
using Xunit;

public class TrainingTests
{
	/// <summary>
	/// Screen coordinates of the Train and item panel buttons, and the column in which Row rows are
	/// clicked.
	/// </summary>
	const float TrainX = 790, TrainY = 240, ItemX = 790, ItemY = 330, RowX = 160;

	// Row n of the Train panel (Carrot 1, Grazing 2, Wheat 3, Gallop in pairs 4, ...).
	static float Row(int n) { return 170 + (n - 1) * 73; }

	static int ToStableWithHorse()
	{
		GameHarness.ToOpenStable();
		return HorseInfoF.gCurHORNo;
	}

	static void SetCredits(long lCredits)
	{
		HorseInfoF.gCredits = lCredits;
		// Saved at once, so the stored user record holds the new balance.
		HorseInfoF.SaveUserInfo();
	}

	[Fact]
	public void TrainingChosenInTheStableCostsItsCreditsRunsAndFinishesSaved()
	{
		int h = ToStableWithHorse();
		long credits = HorseInfoF.gCredits;
		int weight = HorseInfoF.gHORWeight[h];
		Player.Click(TrainX, TrainY);
		Player.Click(RowX, Row(1));
		Assert.Equal(1, HorseInfoF.gHORCurTrain[h]);
		// Choosing a row charges the credits immediately, before any frame runs.
		Assert.Equal(credits - TrainF.gTRHCredit[1], HorseInfoF.gCredits);
		Player.Frame();
		Assert.True(GameHarness.Shows("label \"Weight\" at (4,"));
		Assert.True(GameHarness.Shows("texture TR_eating_bar "));

		Player.Frames(5);
		Assert.Equal(1, HorseInfoF.gHORCurTrain[h]);
		// Moving the finish time one second into the past lets the next frames complete the
		// training: weight rises by 3 and a trainer message appears.
		HorseInfoF.gHORTrainFinishTime[h] = PubF.DateToStr(DateTime.Now.AddSeconds(-1));
		Player.Frames(2);
		Assert.Equal(0, HorseInfoF.gHORCurTrain[h]);
		Assert.Equal(weight + 3, HorseInfoF.gHORWeight[h]);
		Assert.NotEmpty(HorseInfoF.gTrainerMsg[0]);
		Assert.True(GameHarness.Shows(HorseInfoF.gTrainerMsg[0]));
		Assert.Empty(Player.Errors);

		GameHarness.Restart(false);
		GameHarness.RunUntil(() => Player.Scene == "HorseInfo");
		Player.Frame();
		Assert.Equal(weight + 3, HorseInfoF.gHORWeight[h]);
		Assert.Equal(0, HorseInfoF.gHORCurTrain[h]);
		Assert.Equal(1, HorseInfoF.gHORAgeTrain[h]);
		Assert.Equal(credits - TrainF.gTRHCredit[1], HorseInfoF.gCredits);
	}

	[Fact]
	public void TrainingWithTooFewCreditsOnlyShowsTheMessage()
	{
		int h = ToStableWithHorse();
		// One credit short of gTRHCredit[7], the value checked against for the Row(4) training.
		SetCredits(TrainF.gTRHCredit[7] - 1);
		string saved = HorseInfoF.gHORCheckStr[h];
		int speed = HorseInfoF.gHORMaxSpeed[h];
		Player.Click(TrainX, TrainY);
		Player.Click(RowX, Row(4));
		Assert.Equal(1, MsgBoxF.gMessageMode);
		Assert.Equal(TxtF.MSG_NoCredit, MsgBoxF.gMessage[1]);
		Assert.Equal(0, HorseInfoF.gHORCurTrain[h]);
		Assert.Equal(speed, HorseInfoF.gHORMaxSpeed[h]);
		Assert.Equal(TrainF.gTRHCredit[7] - 1, HorseInfoF.gCredits);
		// An unchanged check string shows the horse record was not rewritten.
		Assert.Equal(saved, HorseInfoF.gHORCheckStr[h]);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void GearBoughtInTheItemPanelRaisesItsLevelForItsCredits()
	{
		int h = ToStableWithHorse();
		HorseInfoF.gHORItemALevel[h] = 2;
		HorseInfoF.SaveHorseInfo(h);
		SetCredits(1);
		Player.Click(ItemX, ItemY);
		Player.Click(150, 140);
		Assert.Equal(TxtF.MSG_NoCredit, MsgBoxF.gMessage[1]);
		Assert.Equal(0, HorseInfoF.gHORHA[h]);
		GameHarness.CloseMessage();

		SetCredits(10);
		Player.Click(150, 140);
		Assert.Equal(1, HorseInfoF.gHORHA[h]);
		// With ItemALevel 2, the first HA step costs 2 credits: 10 becomes 8, and 1 credit was too
		// few.
		Assert.Equal(8, HorseInfoF.gCredits);
		Player.Frame();
		Assert.True(GameHarness.Shows("label \"1 / 2\""));
		Assert.True(GameHarness.Shows("label \"5\" at (204,94"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void BlueFireCanFallOnTheLastHorse()
	{
		GameHarness.NewGame(false);
		HorseInfoF.gUserNoofHorse = 2;
		HorseInfoF.gBlueFireNoofHorse = 30;
		HorseInfoF.RandomBlueFireHorse();
		// With two horses, the pick can land on horse 2, the last index.
		Assert.Equal(1, HorseInfoF.gHORBuyFireReady[2]);
	}

	[Fact]
	public void PaidSpecialTrainingGrantsOnlyAConfirmedPayment()
	{
		int h = ToStableWithHorse();
		int speed = HorseInfoF.gHORMaxSpeed[h];
		Assert.Equal(1, HorseInfoF.gPaidTrainButton);
		Player.Click(420, 535);
		Assert.Equal(1, HorseInfoF.gPaidTrainScreen);
		Player.Click(400, 400);
		GameHarness.RunUntil(() => MsgBoxF.gMessageMode != 0);
		Assert.Equal(TxtF.MSG_BuyError, MsgBoxF.gMessage[1]);
		Assert.Equal(speed, HorseInfoF.gHORMaxSpeed[h]);
		Assert.Equal(string.Empty, HorseInfoF.gHORBuyTrainRndNo[h]);
		GameHarness.CloseMessage();

		// The first attempt has no payment and fails; PayNextPurchase lets the next one succeed.
		GoogleIAB.PayNextPurchase();
		Player.Click(400, 400);
		GameHarness.RunUntil(() => InAppF.gBuyStatus == 0 && MsgBoxF.gMessageMode != 0);
		Assert.Equal(TxtF.MSG_BuySuccess, MsgBoxF.gMessage[1]);
		Assert.Equal(0, HorseInfoF.gPaidTrainScreen);
		// A confirmed payment sets top speed to gHORBMaxSpeed and starting to 80, and closes the
		// paid screen.
		Assert.Equal(HorseInfoF.gHORBMaxSpeed[h], HorseInfoF.gHORMaxSpeed[h]);
		Assert.Equal(80, HorseInfoF.gHORStarting[h]);
		Assert.Empty(Player.Errors);
	}
}
