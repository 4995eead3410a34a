using System;
using System.Collections.Generic;
using Prime31;

using UnityEngine;

/// <summary>
/// Listens to the store's billing events and moves gInAppStatus through InAppF.Update's states:
/// 2 -> 21 when billing is ready, 22 -> 23 (an unconsumed purchase of the product is still
/// owned) or 3 (not owned), 24 -> 3 once it is consumed, 35 or 4 -> 43 when the purchase went
/// through, 42 -> 43 when the re-query finds it, and -1 with gInAppError on a failure: 1 billing
/// unavailable, 2 inventory query failed, 3 the re-query does not find it (as InAppF's own check
/// at 43), 4 purchase failed or not paid, 6 consume failed (5 is InAppF's time-out).
/// </summary>
[Serializable]
public class New_ResultLogger : MonoBehaviour
{
	[NonSerialized]
	public static int gInAppStatus;

	[NonSerialized]
	public static int gInAppError;

	[NonSerialized]
	public static string gIABCheckProductID = "";

	[NonSerialized]
	public static string gIABCheckPayload = "";

	[NonSerialized]
	public static string gIABOrderID = "";

	[NonSerialized]
	public static string gIABPayload = "";

	[NonSerialized]
	public static string gIABPackageName = "";

	[NonSerialized]
	public static string gIABPurchaseToken = "";

	public virtual void Start()
	{
		GoogleIABEvents.BillingReady += BillingReady;
		GoogleIABEvents.BillingUnavailable += BillingUnavailable;
		GoogleIABEvents.InventoryReceived += InventoryReceived;
		GoogleIABEvents.InventoryFailed += InventoryFailed;
		GoogleIABEvents.PurchaseSucceeded += PurchaseSucceeded;
		GoogleIABEvents.PurchaseFailed += PurchaseFailed;
		GoogleIABEvents.ConsumeSucceeded += ConsumeSucceeded;
		GoogleIABEvents.ConsumeFailed += ConsumeFailed;
	}

	public virtual void OnDestroy()
	{
		GoogleIABEvents.BillingReady -= BillingReady;
		GoogleIABEvents.BillingUnavailable -= BillingUnavailable;
		GoogleIABEvents.InventoryReceived -= InventoryReceived;
		GoogleIABEvents.InventoryFailed -= InventoryFailed;
		GoogleIABEvents.PurchaseSucceeded -= PurchaseSucceeded;
		GoogleIABEvents.PurchaseFailed -= PurchaseFailed;
		GoogleIABEvents.ConsumeSucceeded -= ConsumeSucceeded;
		GoogleIABEvents.ConsumeFailed -= ConsumeFailed;
	}

	public virtual void BillingReady()
	{
		if (gInAppStatus == 2) gInAppStatus = 21;
	}

	public virtual void BillingUnavailable(string lError)
	{
		Debug.Log("Billing unavailable: " + lError);
		if (gInAppStatus == 2)
		{
			gInAppError = 1;
			gInAppStatus = -1;
		}
	}

	public virtual void InventoryReceived(List<GoogleIABPurchase> lPurchases)
	{
		if (gInAppStatus == 22)
		{
			gInAppStatus = 3;
			foreach (GoogleIABPurchase lPurchase in lPurchases)
				if (lPurchase.productId == gIABCheckProductID) gInAppStatus = 23;
		}
		else if (gInAppStatus == 42)
		{
			foreach (GoogleIABPurchase lPurchase in lPurchases)
				if (lPurchase.productId == gIABCheckProductID && lPurchase.developerPayload == gIABCheckPayload)
				{
					KeepPurchase(lPurchase);
					gInAppStatus = 43;
				}
			if (gInAppStatus == 42)
			{
				gInAppError = 3;
				gInAppStatus = -1;
			}
		}
	}

	public virtual void InventoryFailed(string lError)
	{
		Debug.Log("Inventory failed: " + lError);
		if (gInAppStatus == 22 || gInAppStatus == 42)
		{
			gInAppError = 2;
			gInAppStatus = -1;
		}
	}

	public virtual void PurchaseSucceeded(GoogleIABPurchase lPurchase)
	{
		if (gInAppStatus == 35 || gInAppStatus == 4)
		{
			KeepPurchase(lPurchase);
			gInAppStatus = 43;
		}
	}

	public virtual void PurchaseFailed(string lError, int lResponse)
	{
		Debug.Log("Purchase failed: " + lError + " (" + lResponse + ")");
		if (gInAppStatus == 35 || gInAppStatus == 4)
		{
			gInAppError = 4;
			gInAppStatus = -1;
		}
	}

	public virtual void ConsumeSucceeded(GoogleIABPurchase lPurchase)
	{
		if (gInAppStatus == 24) gInAppStatus = 3;
	}

	public virtual void ConsumeFailed(string lError)
	{
		Debug.Log("Consume failed: " + lError);
		if (gInAppStatus == 24)
		{
			gInAppError = 6;
			gInAppStatus = -1;
		}
	}

	public static void KeepPurchase(GoogleIABPurchase lPurchase)
	{
		gIABOrderID = lPurchase.orderId;
		gIABPayload = lPurchase.developerPayload;
		gIABPackageName = lPurchase.packageName;
		gIABPurchaseToken = lPurchase.purchaseToken;
	}
}
