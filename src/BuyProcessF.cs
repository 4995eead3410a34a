using System;

using UnityEngine;

[Serializable]
public class BuyProcessF : MonoBehaviour
{
	/// <summary>
	/// Asks the server (P01) to prepare item lItemNo: 1 to 5 the credit packs and 6 to 10 the
	/// diamond packs of ShopF.Draw_Main's rows, 11 to 13 the stable's paid trainings (speed back
	/// to best, extended period, blue fire). Its store product is named after the pack's amount.
	/// </summary>
	public static void BuyItemPrepare(int lItemNo)
	{
		string lProduct = string.Empty;
		switch (lItemNo)
		{
			case 1: lProduct = "credits125"; break;
			case 2: lProduct = "credits300"; break;
			case 3: lProduct = "credits540"; break;
			case 4: lProduct = "credits1000"; break;
			case 5: lProduct = "credits5000"; break;
			case 6: lProduct = "diamonds4"; break;
			case 7: lProduct = "diamonds10"; break;
			case 8: lProduct = "diamonds20"; break;
			case 9: lProduct = "diamonds40"; break;
			case 10: lProduct = "diamonds180"; break;
			case 11: lProduct = "buytrain"; break;
			case 12: lProduct = "buyextend"; break;
			case 13: lProduct = "buyfire"; break;
		}
		InAppF.gBuyItem = lItemNo;
		InAppF.gBuyproductId = lProduct + LangF.gAndroidInAppStr;
		InAppF.gBuyStatus = 1;
		DataProcF.gShowConnectBar = true;
		DataProcF.gConnectBarInterval = 0;
		DataProcF.gConnectType = "P01";
	}

	/// <summary>
	/// After the server's prepare reply: the store purchase of the product, carrying the purchase
	/// number the server gave as its payload.
	/// </summary>
	public static void PurchaseStart()
	{
		InAppF.gInAppAndroidPayLoad = InAppF.gBuyRndNo;
		InAppF.StartInApp(InAppF.gBuyproductId, 1, true);
	}

	/// <summary>
	/// Called each frame while a store purchase runs. A failure (-1) shows its message and ends
	/// the purchase; a purchase the store took and consumed (5) keeps its receipt and goes on to
	/// the payment confirmation (gBuyStatus 4). Other states wait.
	/// </summary>
	public static void PurchaseFinished()
	{
		if (New_ResultLogger.gInAppStatus == -1)
		{
			MsgBoxF.gMessageMode = 1;
			MsgBoxF.gMessagePeople = 1;
			if (New_ResultLogger.gInAppError == 5) MsgBoxF.gMessage[1] = TxtF.MSG_Disconnect;
			else MsgBoxF.gMessage[1] = TxtF.MSG_BuyError;
			New_ResultLogger.gInAppStatus = 0;
			New_ResultLogger.gInAppError = 0;
			InAppF.gBuyStatus = 0;
		}
		else if (New_ResultLogger.gInAppStatus == 5)
		{
			InAppF.gBuyOrderID = New_ResultLogger.gIABOrderID;
			InAppF.gBuyPayload = New_ResultLogger.gIABPayload;
			InAppF.gBuypackageName = New_ResultLogger.gIABPackageName;
			InAppF.gBuypurchaseToken = New_ResultLogger.gIABPurchaseToken;
			New_ResultLogger.gInAppStatus = 0;
			InAppF.gBuyStatus = 4;
		}
	}

	/// <summary>
	/// Sends the receipt to the server (P02) and waits for its confirmation (gBuyStatus 5).
	/// </summary>
	public static void ConfirmPayment()
	{
		InAppF.gBuyStatus = 5;
		DataProcF.gShowConnectBar = true;
		DataProcF.gConnectBarInterval = 0;
		DataProcF.gConnectType = "P02";
	}
}
