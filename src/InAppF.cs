/*
 * Drives an in-app purchase as a state machine keyed on New_ResultLogger.gInAppStatus. StartInApp
 * moves it from idle (0) to 1, and Update advances it once per frame: init, inventory query,
 * consume, purchase, verify and consume. The async steps time out after 30 or 60 seconds. A value
 * of -1 with gInAppError set marks failure, and 5 marks success. DrawInAppBox shows a waiting
 * panel while the status is not 0, MouseUp resets it, and the WP8 callbacks write the same status.
 */
using System;
using Prime31;
using System.Security.Cryptography;

using UnityEngine;

[Serializable]
public class InAppF : MonoBehaviour
{
    /// <summary>
    /// A one-element array because queryInventory takes an array of IDs.
    /// </summary>
    [NonSerialized]
    public static string[] gInAppProductID = new string[1];

    [NonSerialized]
    public static GoogleIAB InAppAccess;
	
	[NonSerialized]
	public static int gInAppQty;
	
	[NonSerialized]
	public static bool gInAppMsgbox;
	
	[NonSerialized]
	public static string gInAppAndroidPayLoad;
	
	[NonSerialized]
	public static string gWP8ReceiptNo;
	
	[NonSerialized]
	public static string gBuyNewReceiptNo="";
	
	[NonSerialized]
	public static int gBuyItem;
	
	[NonSerialized]
	public static string gBuyRndNo;
	
	[NonSerialized]
	public static string gBuyOrderID;
	
	[NonSerialized]
	public static string gBuyPayload;

    [NonSerialized]
    public static string gBuypackageName;

    [NonSerialized]
    public static string gBuyproductId;

    [NonSerialized]
    public static string gBuypurchaseToken;
	
	[NonSerialized]
	public static int gBuyStatus;
	
	[NonSerialized]
	public static float gBuyWaitRefresh;
	
	[NonSerialized]
	public static int gBuyWaitTime;
	
	[NonSerialized]
	public static int gPaymentConfirm;
	
	[NonSerialized]
	public static bool gPaymentRetry;
	
	public float lInitInterval;
	
	public float lShrinkInterval;
	
	public int lShrink;

    public Vector2 lPressPos;
	
	public bool isPress;
	
	public float lPressHold;
	
	public bool lButtonUp;
	
	// Real Time
	public float lTimeElapsed;

    /// <summary>
    /// Ignored unless the status is 0, so a second request during a purchase has no effect.
    /// </summary>
    public static void StartInApp (string lProductID, int lQty, bool lDisplayMsgBox)
    {
        if (New_ResultLogger.gInAppStatus==0)
        {
            New_ResultLogger.gInAppStatus=1;
            New_ResultLogger.gInAppError=0;
            gInAppMsgbox=lDisplayMsgBox;
            gInAppProductID[0]=lProductID;
            gInAppQty=lQty;
        }
    }

	public virtual void Update ()
	{
        // Frame time in milliseconds, so the 30000 limits below mean 30 seconds. At 60 fps that is
        // about 1800 frames.
        lTimeElapsed=Time.deltaTime*1000;

        if (New_ResultLogger.gInAppStatus==1) 
		{	
			GoogleIAB.init (LangF.gAndroidInAppRSA);
			New_ResultLogger.gInAppStatus=2;
			lInitInterval=0;
		}
		else if (New_ResultLogger.gInAppStatus==2) 
		{
			// Update only times out state 2 and never moves it forward.
			lInitInterval=lInitInterval+lTimeElapsed;
			if (lInitInterval>=30000) 
			{
				New_ResultLogger.gInAppStatus=-1;
				New_ResultLogger.gInAppError=5; // Init Product In App Timeout
			}
		}
        else if (New_ResultLogger.gInAppStatus==21)
        {
            New_ResultLogger.gInAppStatus=22;
            New_ResultLogger.gIABCheckProductID=gInAppProductID[0];
            GoogleIAB.queryInventory(gInAppProductID);
            lInitInterval=0;
        }
        else if (New_ResultLogger.gInAppStatus==22)
        {
            lInitInterval=lInitInterval+lTimeElapsed;
            if (lInitInterval>=30000) 
            {
                New_ResultLogger.gInAppStatus=-1;
                New_ResultLogger.gInAppError=5; // Init Product In App Timeout
            }
        }
        else if (New_ResultLogger.gInAppStatus==23)
        {
            // Consumes before buying. State 24 goes on to the purchase after 60 seconds whether or
            // not a reply came.
            GoogleIAB.consumeProduct(gInAppProductID[0]);
            New_ResultLogger.gInAppStatus=24;
            lInitInterval=0;
        }
        else if (New_ResultLogger.gInAppStatus==24)
        {
            lInitInterval=lInitInterval+lTimeElapsed;
            if (lInitInterval>=60000) 
            {
                New_ResultLogger.gInAppStatus=3;
            }
        }
		else if (New_ResultLogger.gInAppStatus==3) 
		{	
			lInitInterval=0;
			// The payload is sent with the purchase so that state 43 can match it on return.
			GoogleIAB.purchaseProduct (gInAppProductID[0], gInAppAndroidPayLoad);
			New_ResultLogger.gInAppStatus=35;
		}
		else if (New_ResultLogger.gInAppStatus==4) 
		{
			// After 30 seconds in state 4, the inventory is queried once to recover the purchase,
			// and the status moves to 42.
			lInitInterval=lInitInterval+lTimeElapsed;
			if (lInitInterval>=30000) 
			{
	            New_ResultLogger.gInAppStatus=42;
	            New_ResultLogger.gIABCheckProductID=gInAppProductID[0];
                New_ResultLogger.gIABCheckPayload=gInAppAndroidPayLoad;
	            GoogleIAB.queryInventory(gInAppProductID);
			}
		}
		else if (New_ResultLogger.gInAppStatus==43) 
		{
			// Succeeds only when an order ID came back and its payload equals the one sent.
			if (New_ResultLogger.gIABOrderID!="" && New_ResultLogger.gIABPayload==gInAppAndroidPayLoad)
			{
				New_ResultLogger.gInAppStatus=45;
			}
			else
			{		
                New_ResultLogger.gInAppError=3; // Failed In App Purchase
                New_ResultLogger.gInAppStatus=-1;
			}
		}
		else if (New_ResultLogger.gInAppStatus==45) 
		{
			New_ResultLogger.gInAppError=0;
            GoogleIAB.consumeProduct(gInAppProductID[0]);
            New_ResultLogger.gInAppStatus=5;
		}
	}
	
	/// <summary>
	/// Returns at once when idle. Otherwise it draws only if the caller asked for a message box.
	/// </summary>
	public static void DrawInAppBox (float lElapsed)
	{
        if (New_ResultLogger.gInAppStatus==0)
        {
            return;
        }

        if (gInAppMsgbox==true)
        {
            GUI.color=Color.white;
            // Centres the panel in the 860×640 layout.
            PubF.DrawSimpleTexture (DataProcF.TexTB_transfer, (860-DataProcF.TexTB_transfer.width)/2, (640-DataProcF.TexTB_transfer.height)/2);
            // lElapsed drives a counter shared through DataProcF that wraps at 1000 ms. One arrow
            // is added every 200 ms, so at 450 ms arrows show at 350, 375 and 400.
            DataProcF.gShowConnectBarArrow=DataProcF.gShowConnectBarArrow+lElapsed;
            if (DataProcF.gShowConnectBarArrow>=1000)
            {
                DataProcF.gShowConnectBarArrow=0;
            }
            PubF.DrawSimpleTexture (DataProcF.TexTB_transfer_arrow, 350, 342);
            if (DataProcF.gShowConnectBarArrow>200)
            {
                PubF.DrawSimpleTexture (DataProcF.TexTB_transfer_arrow, 375, 342);
            }
            if (DataProcF.gShowConnectBarArrow>400)
            {
                PubF.DrawSimpleTexture (DataProcF.TexTB_transfer_arrow, 400, 342);
            }
            if (DataProcF.gShowConnectBarArrow>600)
            {
                PubF.DrawSimpleTexture (DataProcF.TexTB_transfer_arrow, 425, 342);
            }
            if (DataProcF.gShowConnectBarArrow>800)
            {
                PubF.DrawSimpleTexture (DataProcF.TexTB_transfer_arrow, 450, 342);
            }
            GUI.color=PubF.gDefaultColor;
        }
		return;
    }

    /// <summary>
    /// A mouse release at a real position resets the status and the error to 0, closing the
    /// purchase state.
    /// </summary>
    public virtual void MouseUp ()
    {
        Event lEvent = Event.current;
        lPressPos.x = lEvent.mousePosition.x;
        lPressPos.y = lEvent.mousePosition.y;
        lButtonUp=false;
        if (Input.GetMouseButtonUp(0))
        {
            lButtonUp=true;
        }
        else if (PubF.gDevice==1 || PubF.gDevice==2)
        {
            // On device types 1 or 2 with no touch, the position is set to -100 as a "no position"
            // marker.
            if (Input.touchCount==0)
            {
                lPressPos.x=-100;
                lPressPos.y=-100;
            }
        }
        
        isPress=false;
        if (isPress==false && lButtonUp==true)
        {
            if (lPressPos.x!=-100 && lPressPos.x!=-100)
            {
                New_ResultLogger.gInAppStatus=0;
                New_ResultLogger.gInAppError=0;
                isPress=true;
            }
        }
		return;
	}

    /// <summary>
    /// Skips straight to the purchase state.
    /// </summary>
    public static void WP8_LoadListingInfo (object ListingInfo)
    {
        New_ResultLogger.gInAppStatus=3;
    }

    /// <summary>
    /// With a receipt the purchase ends at 5, and with only an error it fails with error 4. If both
    /// are null, nothing changes.
    /// </summary>
    public static void WP8_PurchaseProcess (string lReceipt, object error)
    {
        if (lReceipt!=null)
        {
            gWP8ReceiptNo=lReceipt;
            New_ResultLogger.gInAppStatus=5;
        }
        else if (error!=null)
        {
            New_ResultLogger.gInAppError=4;
            New_ResultLogger.gInAppStatus=-1;
        }
    }
	
	/// <summary>
	/// Pausing while in state 4 restarts its 30-second wait.
	/// </summary>
	public virtual void OnApplicationPause ()
	{
		if (New_ResultLogger.gInAppStatus==4)
		{
			lInitInterval=0;
		}
	}
}
