// Stand-in for Prime31's Android plugins: Google Play in-app billing (GoogleIAB and its events) and local notifications (EtceteraAndroid).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Prime31
{
	public class GoogleIABPurchase
	{
		public string orderId;
		public string packageName;
		public string productId;
		public string developerPayload;
		public string purchaseToken;
	}

	// The store's answers. Like the device's store they arrive on a later frame than the call that
	// asked, never inside it.
	public static class GoogleIABEvents
	{
		public static event Action BillingReady;
		public static event Action<List<GoogleIABPurchase>> InventoryReceived;
		// Billing here is always set up, so these two never come.
		public static event Action<string> BillingUnavailable { add { } remove { } }
		public static event Action<string> InventoryFailed { add { } remove { } }
		public static event Action<GoogleIABPurchase> PurchaseSucceeded;
		// The message and the store's response code (1 cancelled, 6 error, 7 already owned).
		public static event Action<string, int> PurchaseFailed;
		public static event Action<GoogleIABPurchase> ConsumeSucceeded;
		public static event Action<string> ConsumeFailed;

		internal static void RaiseBillingReady() { if (BillingReady != null) BillingReady(); }
		internal static void RaiseInventoryReceived(List<GoogleIABPurchase> p) { if (InventoryReceived != null) InventoryReceived(p); }
		internal static void RaisePurchaseSucceeded(GoogleIABPurchase p) { if (PurchaseSucceeded != null) PurchaseSucceeded(p); }
		internal static void RaisePurchaseFailed(string e, int code) { if (PurchaseFailed != null) PurchaseFailed(e, code); }
		internal static void RaiseConsumeSucceeded(GoogleIABPurchase p) { if (ConsumeSucceeded != null) ConsumeSucceeded(p); }
		internal static void RaiseConsumeFailed(string e) { if (ConsumeFailed != null) ConsumeFailed(e); }
	}

	// The store: nothing is paid for here, so a purchase fails as not paid unless a test has called
	// PayNextPurchase. Purchases that went through stay owned until consumed.
	public class GoogleIAB
	{
		struct Pending
		{
			public int Frame;
			public Action Answer;
		}

		static int sPaidPurchases;
		static int sOrderNo;
		static readonly Dictionary<string, GoogleIABPurchase> sOwned = new Dictionary<string, GoogleIABPurchase>();
		static readonly List<Pending> sPending = new List<Pending>();
		static GoogleIABEventPump sPump;

		// For tests only: the next purchase is paid for. Each call pays for one purchase.
		public static void PayNextPurchase() { sPaidPurchases++; }

		public static void init(string publicKey)
		{
			Answer(GoogleIABEvents.RaiseBillingReady);
		}

		public static void queryInventory(string[] skus)
		{
			List<GoogleIABPurchase> owned = new List<GoogleIABPurchase>();
			GoogleIABPurchase p;
			foreach (string sku in skus)
				if (sku != null && sOwned.TryGetValue(sku, out p)) owned.Add(p);
			Answer(() => GoogleIABEvents.RaiseInventoryReceived(owned));
		}

		public static void purchaseProduct(string sku, string developerPayload)
		{
			if (sku != null && sOwned.ContainsKey(sku))
			{
				Answer(() => GoogleIABEvents.RaisePurchaseFailed("item already owned", 7));
				return;
			}
			if (sPaidPurchases <= 0)
			{
				Answer(() => GoogleIABEvents.RaisePurchaseFailed("not paid", 6));
				return;
			}
			sPaidPurchases--;
			sOrderNo++;
			GoogleIABPurchase bought = new GoogleIABPurchase();
			bought.orderId = "GPA." + DateTime.Now.ToString("yyyyMMddHHmmss") + "." + sOrderNo.ToString("0000");
			bought.packageName = AppName();
			bought.productId = sku;
			bought.developerPayload = developerPayload;
			bought.purchaseToken = Guid.NewGuid().ToString("N");
			sOwned[sku] = bought;
			Answer(() => GoogleIABEvents.RaisePurchaseSucceeded(bought));
		}

		public static void consumeProduct(string sku)
		{
			GoogleIABPurchase p;
			if (sku == null || !sOwned.TryGetValue(sku, out p))
			{
				Answer(() => GoogleIABEvents.RaiseConsumeFailed("item not owned"));
				return;
			}
			sOwned.Remove(sku);
			Answer(() => GoogleIABEvents.RaiseConsumeSucceeded(p));
		}

		static string AppName()
		{
			Assembly a = Assembly.GetEntryAssembly();
			return a == null ? string.Empty : a.GetName().Name;
		}

		static void Answer(Action answer)
		{
			Pending p = new Pending();
			p.Frame = Time.frameCount;
			p.Answer = answer;
			sPending.Add(p);
			if (sPump == null) sPump = new GameObject("GoogleIABManager").AddComponent<GoogleIABEventPump>();
		}

		internal static void DeliverAnswers()
		{
			List<Pending> due = sPending.FindAll(p => p.Frame < Time.frameCount);
			sPending.RemoveAll(p => p.Frame < Time.frameCount);
			foreach (Pending p in due) p.Answer();
		}
	}

	// Hands the store's answers to the scene once a frame, as the store's manager object does.
	public class GoogleIABEventPump : MonoBehaviour
	{
		void Update() { GoogleIAB.DeliverAnswers(); }
	}

	// Local notifications: there is no device to show them, so each gets an ID and nothing more.
	public class EtceteraAndroid
	{
		static int sLastID;

		public static int scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData, int requestCode)
		{
			return ++sLastID;
		}

		public static void cancelNotification(int notificationId)
		{
		}
	}
}
