/*
 * Builds and sends the requests for buying a horse, getting a horse from an advertisement and
 * buying an in-app item, and handles each reply in the matching Result_ method. Each request joins
 * its fields in a fixed order, each followed by PubF.gSep. It then logs the fields, puts a command
 * code in front of PubF.EncodeStr of them, adds PubF.gInd and passes the result to
 * NetF.NetConnect. Replies are split into a status (empty for success, or "V", "E", "C", "S") and
 * a payload whose fields are read by index. Item purchases run in order: BuyItemPrepare stores
 * InAppF.gBuyRndNo, which BuyItemConfirm later sends back.
 */
using System;
using System.Linq;
using UnityEngine;

using Boo.Lang.Runtime;

public partial class DataProcF : MonoBehaviour
{
    public static void BuyHorse()
    {
		string sStr = string.Empty;

        // The device ID is cut to 100 characters and the device name to 50, so long platform
        // strings cannot stretch those fields.
        PubF.gDeviceID = PubF.Left(SystemInfo.deviceUniqueIdentifier, 100);
        // The check key and time are kept in shared static fields as well as being sent, so
        // whatever reads them later sees the values of the last request.
        gConnectCheckKey = PubF.RndStrNo();
        gConnectTime = PubF.DateToStr(System.DateTime.Now);
		sStr = string.Empty;
		// Three random short numbers lead the field list; the fields that follow keep their fixed
		// positions after them.
		sStr = (sStr + PubF.RndShortStrNo()) + PubF.gSep;
		sStr = (sStr + PubF.RndShortStrNo()) + PubF.gSep;
		sStr = (sStr + PubF.RndShortStrNo()) + PubF.gSep;
		sStr = (sStr + PubF.gVersion) + PubF.gSep;
        sStr = (sStr + PubF.CStr(PubF.gLang)) + PubF.gSep;
        sStr = (sStr + PubF.gDeviceID) + PubF.gSep;
        sStr = (sStr + PubF.Left(PubF.gDevice, 50)) + PubF.gSep;
		sStr = (sStr + PubF.CStr(HorseInfoF.gUserID)) + PubF.gSep;
		sStr = (sStr + gConnectCheckKey) + PubF.gSep;
		sStr = (sStr + gConnectTime) + PubF.gSep;
        sStr = (sStr + PubF.RndShortStrNo()) + PubF.gSep;
        Debug.Log("BuyHorse Send Data = " + sStr);
        // The command code and separator stay outside the encoded part; only the field list is
        // passed through EncodeStr.
        sStr = ((("B01F" + PubF.gSep) + PubF.EncodeStr(sStr)) + PubF.gInd);
        // The port is chosen once, from the default buy-horse port plus a random offset, and is
        // reused while it stays nonzero; AdvToHorse shares the same field.
        if (gBuyHorsePort == 0)
        {
            gBuyHorsePort = (int)(LangF.gDefaultBuyHorsePort + PubF.Int(PubF.Rnd() * 5));
        }
        // 開啟網路連線 waitTime = 60秒
        NetF.NetConnect(LangF.gSysIPAddress, gBuyHorsePort, sStr, 60);
    }

    /// <summary>
    /// Writes its outcome to BuyHorseF.gBuyHorseStatus: 1 for a created horse, 0 for "V", "E" or
    /// "C". Any other status changes nothing.
    /// </summary>
    public static void Result_BuyHorse(string lData)
    {
        string sStatus = string.Empty;
        PubF.gGDArr = PubF.getData(lData, PubF.gSep);
		// lData is overwritten with the payload part, so later parsing sees only the fields after
		// the status.
		lData = PubF.gGDArr[1];
		sStatus = PubF.gGDArr[0];
		if (sStatus == string.Empty)
		{
			HorseInfoF.getUserCredits();
			PubF.gArr = PubF.getData2(lData, PubF.gSep);
			// The new coin balance is read from field 3, after getUserCredits has run.
			HorseInfoF.gCoin = (long)PubF.ArrayNum(PubF.gArr,3);
			BuyHorseF.gBuyHorseStatus = 1;   // 馬寶寶建立成功
			// The horse is stored only while the owned count is below gNoofHorse. For example,
			// with 3 owned and a limit of 3 the status still becomes 1, but no slot is filled.
			if (HorseInfoF.gUserNoofHorse < HorseInfoF.gNoofHorse)
            {
				HorseInfoF.gUserNoofHorse++;
				// The count is already incremented, so it names the new slot: with 2 horses owned,
				// the fields from index 4 go into slot 3, which then becomes the current horse.
				FillNewHorse(PubF.gArr, 4, HorseInfoF.gUserNoofHorse);
				HorseInfoF.SaveHorseInfo(HorseInfoF.gUserNoofHorse);
				HorseInfoF.ChangeCurHORNo(HorseInfoF.gUserNoofHorse);
				HorseInfoF.CalHorseListStartNo();
            }
			// The same save sequence ends every success path here: user info, re-encode, security
			// info, system info, then DataSave last.
			HorseInfoF.SaveUserInfo();
			HorseInfoF.ReEncodeData();
			HorseInfoF.SaveSecurityInfo();
			HorseInfoF.SaveSystemInfo();
			HorseInfoF.DataSave();
		}
		else if (sStatus == "V")
		{
			PubF.gArr = PubF.getData2(lData, PubF.gSep);
			// A "V" reply carries two text fields, shown together as "text (ver. number)", and
			// gGetVersion is set.
			object sVal1 = PubF.ArrayStr(PubF.gArr, 0, true);
			object sVal2 = PubF.ArrayStr(PubF.gArr, 1, true);
			MsgBoxF.gMessageMode = 1;
			MsgBoxF.gMessagePeople = 1;
			MsgBoxF.gMessage[1] = string.Concat(sVal1, " (ver. ", sVal2, ")");
            HorseInfoF.gGetVersion = true;
			BuyHorseF.gBuyHorseStatus = 0;
		}
		else if (sStatus == "E")
		{
			PubF.gArr = PubF.getData2(lData, PubF.gSep);
			object sResult = PubF.ArrayStr(PubF.gArr, 0, false);
			
			// Error code "B" means a blocked account and "1" a system error; "2" carries a coin
			// balance in field 1.
			if (RuntimeServices.EqualityOperator(sResult, "B"))
			{
				MsgBoxF.gMessageMode = 1;
				MsgBoxF.gMessagePeople = 1;
				MsgBoxF.gMessage[1] = TxtF.MSG_AccountBlock;
			}
			else if (RuntimeServices.EqualityOperator(sResult, "1"))
			{
				MsgBoxF.gMessageMode = 1;
				MsgBoxF.gMessagePeople = 1;
				MsgBoxF.gMessage[1] = TxtF.MSG_SystemError;
			}
			else if (RuntimeServices.EqualityOperator(sResult, "2"))
			{
				// On error "2" the coin balance from the server is still saved through the full
				// save sequence before the no-coin message is shown.
				HorseInfoF.getUserCredits();
				HorseInfoF.gCoin = (long)PubF.ArrayNum(PubF.gArr, 1);
				HorseInfoF.SaveUserInfo();
				HorseInfoF.ReEncodeData();
				HorseInfoF.SaveSecurityInfo();
				HorseInfoF.SaveSystemInfo();
				HorseInfoF.DataSave();
				MsgBoxF.gMessageMode = 1;
				MsgBoxF.gMessagePeople = 1;
				MsgBoxF.gMessage[1] = TxtF.MSG_NoCoin1;
			}
			// Every "E" reply resets the status to 0, whatever its code, even one with no message.
			BuyHorseF.gBuyHorseStatus = 0;
		}
		else if (sStatus == "C")
		{
			Debug.Log( "Connecting Time out" );
			MsgBoxF.gMessageMode = 1;
			MsgBoxF.gMessagePeople = 1;
			MsgBoxF.gMessage[1] = TxtF.MSG_Disconnect;
			BuyHorseF.gBuyHorseStatus = 0;
		}
    }

	/// <summary>
	/// Sends the same field layout as BuyHorse under command "B04", on the same port and with the
	/// same 60-second wait.
	/// </summary>
	public static void AdvToHorse()
    {
		string sStr = string.Empty;

        PubF.gDeviceID = PubF.Left(SystemInfo.deviceUniqueIdentifier, 100);
        gConnectCheckKey = PubF.RndStrNo();
        gConnectTime = PubF.DateToStr(System.DateTime.Now);
		sStr = string.Empty;
		sStr = (sStr + PubF.RndShortStrNo()) + PubF.gSep;
		sStr = (sStr + PubF.RndShortStrNo()) + PubF.gSep;
		sStr = (sStr + PubF.RndShortStrNo()) + PubF.gSep;
		sStr = (sStr + PubF.gVersion) + PubF.gSep;
        sStr = (sStr + PubF.CStr(PubF.gLang)) + PubF.gSep;
        sStr = (sStr + PubF.gDeviceID) + PubF.gSep;
        sStr = (sStr + PubF.Left(PubF.gDevice, 50)) + PubF.gSep;
		sStr = (sStr + PubF.CStr(HorseInfoF.gUserID)) + PubF.gSep;
		sStr = (sStr + gConnectCheckKey) + PubF.gSep;
		sStr = (sStr + gConnectTime) + PubF.gSep;
        sStr = (sStr + PubF.RndShortStrNo()) + PubF.gSep;
        Debug.Log("AdvToHorse Send Data = " + sStr);
        sStr = ((("B04" + PubF.gSep) + PubF.EncodeStr(sStr)) + PubF.gInd);
        if (gBuyHorsePort == 0)
        {
            gBuyHorsePort = (int)(LangF.gDefaultBuyHorsePort + PubF.Int(PubF.Rnd() * 5));
        }
        // 開啟網路連線 waitTime = 60秒
        NetF.NetConnect(LangF.gSysIPAddress, gBuyHorsePort, sStr, 60);
    }

    public static void Result_AdvToHorse(string lData)
    {
        string sStatus = string.Empty;
        float iTime = 0;
		PubF.gGDArr = PubF.getData(lData, PubF.gSep);
		lData = PubF.gGDArr[1];
		sStatus = PubF.gGDArr[0];
        if (sStatus == string.Empty)
		{
			HorseInfoF.getUserCredits();
			PubF.gArr = PubF.getData2(lData, PubF.gSep);
			// Field 3 is a wait in seconds until the next advertisement horse. For example, 3600
			// stores a date one hour from now.
			iTime = (float)PubF.ArrayNum(PubF.gArr,3);
			HorseInfoF.gUserUSR_AdvToHorseDate = PubF.DateToStr( System.DateTime.Now.AddSeconds(iTime) );
			BuyHorseF.gBuyHorseStatus = 1;   // 馬寶寶建立成功
			if (HorseInfoF.gUserNoofHorse < HorseInfoF.gNoofHorse)
            {
				HorseInfoF.gUserNoofHorse++;
				FillNewHorse(PubF.gArr, 4, HorseInfoF.gUserNoofHorse);
				HorseInfoF.SaveHorseInfo(HorseInfoF.gUserNoofHorse);
				HorseInfoF.ChangeCurHORNo(HorseInfoF.gUserNoofHorse);
				HorseInfoF.CalHorseListStartNo();
            }
			HorseInfoF.SaveUserInfo();
			HorseInfoF.ReEncodeData();
			HorseInfoF.SaveSecurityInfo();
			HorseInfoF.SaveSystemInfo();
			HorseInfoF.DataSave();
		}
		else if (sStatus == "V")
		{
			PubF.gArr = PubF.getData2(lData, PubF.gSep);
			object sVal1 = PubF.ArrayStr(PubF.gArr, 0, true);
			object sVal2 = PubF.ArrayStr(PubF.gArr, 1, true);
			MsgBoxF.gMessageMode = 1;
			MsgBoxF.gMessagePeople = 1;
			MsgBoxF.gMessage[1] = string.Concat(sVal1, " (ver. ", sVal2, ")");
            HorseInfoF.gGetVersion = true;
			BuyHorseF.gBuyHorseStatus = 0;
		}
		else if (sStatus == "E")
		{
			PubF.gArr = PubF.getData2(lData, PubF.gSep);
			object sResult = PubF.ArrayStr(PubF.gArr, 0, false);
			
			if (RuntimeServices.EqualityOperator(sResult, "B"))
			{
				MsgBoxF.gMessageMode = 1;
				MsgBoxF.gMessagePeople = 1;
				MsgBoxF.gMessage[1] = TxtF.MSG_AccountBlock;
			}
			else if (RuntimeServices.EqualityOperator(sResult, "1"))
			{
				MsgBoxF.gMessageMode = 1;
				MsgBoxF.gMessagePeople = 1;
				MsgBoxF.gMessage[1] = TxtF.MSG_SystemError;
			}
			else if (RuntimeServices.EqualityOperator(sResult, "2"))
			{
				// On error "2", field 1 is again a wait in seconds, and the resulting date is
				// added to the wait message.
				iTime = (float)PubF.ArrayNum(PubF.gArr, 1);
				HorseInfoF.gUserUSR_AdvToHorseDate = PubF.DateToStr( System.DateTime.Now.AddSeconds(iTime) );
				MsgBoxF.gMessageMode = 1;
				MsgBoxF.gMessagePeople = 1;
				MsgBoxF.gMessage[1] = TxtF.Adv_10_WaitHorse + HorseInfoF.gUserUSR_AdvToHorseDate;
            }
			BuyHorseF.gBuyHorseStatus = 0;
		}
		else if (sStatus == "C")
		{
			Debug.Log( "Connecting Time out" );
			MsgBoxF.gMessageMode = 1;
			MsgBoxF.gMessagePeople = 1;
			MsgBoxF.gMessage[1] = TxtF.MSG_Disconnect;
			BuyHorseF.gBuyHorseStatus = 0;
		}
    }

    /// <summary>
    /// Uses a layout of its own: two leading random numbers, then the device type and
    /// InAppF.gBuyItem. It is sent as "P01C" on gOtherPort with a 20-second wait.
    /// </summary>
    public static void BuyItemPrepare()
    {
		string sStr = string.Empty;

        PubF.gDeviceID = PubF.Left(SystemInfo.deviceUniqueIdentifier, 100);
        gConnectCheckKey = PubF.RndStrNo();
        gConnectTime = PubF.DateToStr(System.DateTime.Now);
		sStr = string.Empty;
		sStr = (sStr + PubF.RndShortStrNo()) + PubF.gSep;
		sStr = (sStr + PubF.RndShortStrNo()) + PubF.gSep;
		sStr = (sStr + PubF.gVersion) + PubF.gSep;
        sStr = (sStr + PubF.CStr(PubF.gLang)) + PubF.gSep;
        sStr = (sStr + PubF.gDeviceID) + PubF.gSep;
        sStr = (sStr + PubF.Left(PubF.gDevice, 50)) + PubF.gSep;
        sStr = (sStr + PubF.CStr(PubF.gDeviceType)) + PubF.gSep;
		sStr = (sStr + PubF.CStr(HorseInfoF.gUserID)) + PubF.gSep;
		sStr = (sStr + PubF.RndShortStrNo()) + PubF.gSep;
		sStr = (sStr + PubF.CStr(InAppF.gBuyItem)) + PubF.gSep;
        sStr = (sStr + PubF.RndShortStrNo()) + PubF.gSep;
        sStr = (sStr + PubF.RndShortStrNo()) + PubF.gSep;
		sStr = (sStr + gConnectCheckKey) + PubF.gSep;
		sStr = (sStr + gConnectTime) + PubF.gSep;
        sStr = (sStr + PubF.RndShortStrNo()) + PubF.gSep;
        Debug.Log("Buy Item Prepare Send Data = " + sStr);
        sStr = ((("P01C" + PubF.gSep) + PubF.EncodeStr(sStr)) + PubF.gInd);
        if (gOtherPort == 0)
        {
            gOtherPort = (int)(LangF.gDefaultOtherPort + PubF.Int(PubF.Rnd() * 5));
        }
        // 開啟網路連線 waitTime = 20秒
        NetF.NetConnect(LangF.gSysIPAddress, gOtherPort, sStr, 20);
    }

    /// <summary>
    /// Only an empty status calls BuyProcessF.PurchaseStart. "S", "V", "E" and "C" all set
    /// InAppF.gBuyStatus to 0 so the purchase does not go on.
    /// </summary>
    public static void Result_BuyItemPrepare(string lData)
    {
		int iLoop = 0;
        string sStatus = string.Empty;
		int iN = 0;
        System.DateTime sOfferTime = new DateTime();   // X3優惠時間
		long iVal = 0;
        PubF.gGDArr = PubF.getData(lData, PubF.gSep);
		lData = PubF.gGDArr[1];
		sStatus = PubF.gGDArr[0];
		if (sStatus == string.Empty)
		{
			PubF.gArr = PubF.getData2(lData, PubF.gSep);
            // The purchase number from field 4 is coerced to a string if needed and kept in
            // InAppF.gBuyRndNo for BuyItemConfirm to send back.
            object buyRndNo = PubF.ArrayStr(PubF.gArr, 4, false);   // 需回傳購買編號
            if(!(buyRndNo is string)) buyRndNo = RuntimeServices.Coerce(buyRndNo, typeof(string));
            InAppF.gBuyRndNo = (string)buyRndNo;
			HorseInfoF.gUserFirstReg = (int)PubF.ArrayNum(PubF.gArr, 7);
			// Field 8 is a span in minutes for the X3 offer. For example, 30 gives now plus 30
			// minutes, while 0 or less leaves gOfferX3Time empty.
			iVal = (long)PubF.ArrayNum(PubF.gArr, 8);
			HorseInfoF.gOfferX3Time = string.Empty;   // X3優惠時間
			if (iVal > 0)
			{
				sOfferTime = System.DateTime.Now;
				sOfferTime = sOfferTime.AddMinutes( (double)iVal );
				HorseInfoF.gOfferX3Time = PubF.DateToStr(sOfferTime);
			}
			BuyProcessF.PurchaseStart();
		}
		else if (sStatus == "S")
		{
			InAppF.gBuyStatus = 0;
			MsgBoxF.gMessageMode = 1;
			MsgBoxF.gMessagePeople = 1;
			MsgBoxF.gMessage[1] = TxtF.MSG_StopShop;
		}
		else if (sStatus == "V")
		{
			InAppF.gBuyStatus = 0;
			PubF.gArr = PubF.getData2(lData, PubF.gSep);
			object sVal1 = PubF.ArrayStr(PubF.gArr, 0, true);
			object sVal2 = PubF.ArrayStr(PubF.gArr, 1, true);
			MsgBoxF.gMessageMode = 1;
			MsgBoxF.gMessagePeople = 1;
			MsgBoxF.gMessage[1] = string.Concat(sVal1, " (ver. ", sVal2, ")");
            HorseInfoF.gGetVersion = true;
		}
		else if (sStatus == "E")
		{
			InAppF.gBuyStatus = 0;
			PubF.gArr = PubF.getData2(lData, PubF.gSep);
			object sResult = PubF.ArrayStr(PubF.gArr, 0, false);
			
			if (RuntimeServices.EqualityOperator(sResult, "B"))
			{
				MsgBoxF.gMessageMode = 1;
				MsgBoxF.gMessagePeople = 1;
				MsgBoxF.gMessage[1] = TxtF.MSG_AccountBlock;
			}
			else if (RuntimeServices.EqualityOperator(sResult, "1"))
			{
				MsgBoxF.gMessageMode = 1;
				MsgBoxF.gMessagePeople = 1;
				MsgBoxF.gMessage[1] = TxtF.MSG_SystemError;
			}
		}
		else if (sStatus == "C")
		{
			Debug.Log( "Buy Item Connecting Time out" );
			InAppF.gBuyStatus = 0;
			MsgBoxF.gMessageMode = 1;
			MsgBoxF.gMessagePeople = 1;
			MsgBoxF.gMessage[1] = TxtF.MSG_Disconnect;
		}
    }

    /// <summary>
    /// Carries no random padding. It sends the purchase number from the prepare step together with
    /// the order, payload, package, product, token and receipt values held in InAppF, as "P02F" on
    /// the payment port with a 30-second wait.
    /// </summary>
    public static void BuyItemConfirm()
    {
		string sStr = string.Empty;

        PubF.gDeviceID = PubF.Left(SystemInfo.deviceUniqueIdentifier, 100);
        gConnectCheckKey = PubF.RndStrNo();
        gConnectTime = PubF.DateToStr(System.DateTime.Now);
		sStr = string.Empty;
		sStr = (sStr + PubF.gVersion) + PubF.gSep;
        sStr = (sStr + PubF.CStr(PubF.gLang)) + PubF.gSep;
        sStr = (sStr + PubF.gDeviceID) + PubF.gSep;
        sStr = (sStr + PubF.Left(PubF.gDevice, 50)) + PubF.gSep;
		sStr = (sStr + PubF.CStr(HorseInfoF.gUserID)) + PubF.gSep;
		sStr = (sStr + PubF.CStr(PubF.gDeviceType)) + PubF.gSep;
        sStr = (sStr + PubF.CStr(InAppF.gBuyItem)) + PubF.gSep;
		sStr = (sStr + InAppF.gBuyRndNo) + PubF.gSep;
        sStr = (sStr + InAppF.gBuyOrderID) + PubF.gSep;
        sStr = (sStr + InAppF.gBuyPayload) + PubF.gSep;
        sStr = (sStr + InAppF.gBuypackageName) + PubF.gSep;
        sStr = (sStr + InAppF.gBuyproductId) + PubF.gSep;
        // An empty field is sent in this position; the fields after it keep their places.
        sStr = (sStr + string.Empty) + PubF.gSep;
        sStr = (sStr + InAppF.gBuypurchaseToken) + PubF.gSep;
        sStr = (sStr + InAppF.gBuyNewReceiptNo) + PubF.gSep;
		sStr = (sStr + gConnectCheckKey) + PubF.gSep;
		sStr = (sStr + gConnectTime) + PubF.gSep;
        // Only a fixed text is logged here, not the field list.
        Debug.Log("Buy Item Confirm Send Data prepared");
        sStr = ((("P02F" + PubF.gSep) + PubF.EncodeStr(sStr)) + PubF.gInd);
        if (gPaymentPort == 0)
        {
            gPaymentPort = (int)(LangF.gDefaultPaymentPort + PubF.Int(PubF.Rnd() * 5));
        }
        // 開啟網路連線 waitTime = 30秒
        NetF.NetConnect(LangF.gSysIPAddress, gPaymentPort, sStr, 30);
    }

    /// <summary>
    /// Success and error "1" both set InAppF.gBuyStatus to 6; error "B" and timeouts set it to 0.
    /// </summary>
    public static void Result_BuyItemConfirm(string lData)
    {
		int iLoop = 0;
        string sStatus = string.Empty;
		int iN = 0;
        PubF.gGDArr = PubF.getData(lData, PubF.gSep);
		lData = PubF.gGDArr[1];
		sStatus = PubF.gGDArr[0];
		if (sStatus == string.Empty)
		{
			// Items 11, 12 and 13 are tied to the current horse. The purchase number is stored in
			// that horse's train, extend or fire array, and only that horse is saved.
			if ( (InAppF.gBuyItem==11) || (InAppF.gBuyItem==12) || (InAppF.gBuyItem==13) )
			{
				// The current horse's data is loaded from its check string first, so the save that
				// follows writes from that loaded state.
				HorseInfoF.getHorseFromCheckStr(HorseInfoF.gCurHORNo);
				if (InAppF.gBuyItem==11)
				{
					HorseInfoF.gHORBuyTrainRndNo[HorseInfoF.gCurHORNo] = InAppF.gBuyRndNo;
				} else if (InAppF.gBuyItem==12) {
					HorseInfoF.gHORBuyExtendRndNo[HorseInfoF.gCurHORNo] = InAppF.gBuyRndNo;
				} else if (InAppF.gBuyItem==13) {
					HorseInfoF.gHORBuyFireRndNo[HorseInfoF.gCurHORNo] = InAppF.gBuyRndNo;
				}
				HorseInfoF.SaveHorseInfo(HorseInfoF.gCurHORNo);
				HorseInfoF.ReEncodeData();
				HorseInfoF.SaveSecurityInfo();
				HorseInfoF.SaveSystemInfo();
				HorseInfoF.DataSave();
			}
			else
			{
				// For any other item the first-registration flag is cleared. Field 1 holds a gift
				// horse number and field 2 the user's first horse.
				HorseInfoF.gUserFirstReg = 0;
				HorseInfoF.gFirstHorseGiftNo = 0;
				PubF.gArr = PubF.getData2(lData, PubF.gSep);
				HorseInfoF.gFirstHorseGiftNo = (int)PubF.ArrayNum(PubF.gArr, 1);
				HorseInfoF.gUserFirstHorse = (int)PubF.ArrayNum(PubF.gArr, 2);
				// A positive gift number adds the value from ComHorseF.getHorseValue in brackets
				// to the finish message; 0 shows the message alone.
				if (HorseInfoF.gFirstHorseGiftNo > 0)
				{
					MsgBoxF.gMessageMode = 1;
					MsgBoxF.gMessagePeople = 1;
					MsgBoxF.gMessage[1] = TxtF.Shop_PayFinishGiftHorse + "(" + ComHorseF.getHorseValue(HorseInfoF.gFirstHorseGiftNo, PubF.gHorseArrID) + ")";
				}
				else
				{
					MsgBoxF.gMessageMode = 1;
					MsgBoxF.gMessagePeople = 1;
					MsgBoxF.gMessage[1] = TxtF.Shop_PayFinishGiftHorse;
				}
			}
			InAppF.gBuyStatus = 6;
		}
		else if (sStatus == "E")
		{
			// An "E" code other than "B" or "1" leaves gBuyStatus as it was and shows no message.
			PubF.gArr = PubF.getData2(lData, PubF.gSep);
			object sResult = PubF.ArrayStr(PubF.gArr, 0, false);
			
			if (RuntimeServices.EqualityOperator(sResult, "B"))
			{
				InAppF.gBuyStatus = 0;
				MsgBoxF.gMessageMode = 1;
				MsgBoxF.gMessagePeople = 1;
				MsgBoxF.gMessage[1] = TxtF.MSG_AccountBlock;
			}
			else if (RuntimeServices.EqualityOperator(sResult, "1"))
			{
				InAppF.gBuyStatus = 6;
				// For items 11 to 13, error "1" only sets the status; for other items it also
				// clears the first-registration flag, as on success.
				if ( (InAppF.gBuyItem==11) || (InAppF.gBuyItem==12) || (InAppF.gBuyItem==13) )
				{
				}
				else
				{
					HorseInfoF.gUserFirstReg = 0;
				}
			}
		}
		else if (sStatus == "C")
		{
			// A timeout allows up to three retries. While gPaymentConfirm is 0, 1 or 2, it is
			// raised and gPaymentRetry is set. For example, after three retries the count is 3,
			// and the next timeout shows the disconnect message instead.
			if (InAppF.gPaymentConfirm < 3)
			{
				InAppF.gBuyStatus = 0;
				InAppF.gPaymentConfirm = InAppF.gPaymentConfirm + 1;
				InAppF.gPaymentRetry = true;
				MsgBoxF.gMessageMode = 1;
				MsgBoxF.gMessagePeople = 1;
				MsgBoxF.gMessage[1] = TxtF.MSG_PaymentRetry;
			}
			else
			{
				InAppF.gBuyStatus = 0;
				Debug.Log( "Connecting Time out" );
				MsgBoxF.gMessageMode = 1;
				MsgBoxF.gMessagePeople = 1;
				MsgBoxF.gMessage[1] = TxtF.MSG_Disconnect;
			}
		}
    }
}
