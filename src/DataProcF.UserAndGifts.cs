/*
 * Client side of four server exchanges for the user's account and gift horses. Each request method
 * builds a list of fields separated by PubF.gSep, then wraps it as a tagged message: the tag, the
 * PubF.EncodeStr-encoded body, and the PubF.gInd terminator. It hands that message to
 * NetF.NetConnect, and the matching Result_ method parses the reply. RefreshUser clamps and saves
 * the local race counters before sending credits; Result_RefreshUser writes back coins, ranks,
 * champion counts and records, persists everything and settles a pending purchase.
 * getUserGiftHorse's reply fills BuyHorseF's 1-based gift arrays, which TransferHorse later reads
 * through BuyHorseF.gSelectGift, and all methods share static state such as gConnectCheckKey,
 * gConnectTime, gOtherPort and PubF.gArr.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class DataProcF : MonoBehaviour
{
    public static void RefreshUser()
    {
        string lSendData = string.Empty;
        
        // The device identifier is cut to at most 100 characters by PubF.Left and kept in
        // PubF.gDeviceID, which is sent as a field further down.
        PubF.gDeviceID = PubF.Left(SystemInfo.deviceUniqueIdentifier, 100);
        // Loads the stored records first, so the caps below act on current values rather than
        // stale ones.
        HorseInfoF.getUserRecordStr();
        // Each of the sixteen record counters is capped at 999999, while values at or below the
        // cap are left alone; for example 1000004 becomes 999999 and 42 stays 42.
        if (HorseInfoF.gUserINT > 999999)
            HorseInfoF.gUserINT = 999999;
        if (HorseInfoF.gUserG1 > 999999)
            HorseInfoF.gUserG1 = 999999;
        if (HorseInfoF.gUserG2 > 999999)
            HorseInfoF.gUserG2 = 999999;
        if (HorseInfoF.gUserG3 > 999999)
            HorseInfoF.gUserG3 = 999999;
        if (HorseInfoF.gUserFirst > 999999)
            HorseInfoF.gUserFirst = 999999;
        if (HorseInfoF.gUserSecond > 999999)
            HorseInfoF.gUserSecond = 999999;
        if (HorseInfoF.gUserThird > 999999)
            HorseInfoF.gUserThird = 999999;
        if (HorseInfoF.gUserLost > 999999)
            HorseInfoF.gUserLost = 999999;
        if (HorseInfoF.gUserJINT > 999999)
            HorseInfoF.gUserJINT = 999999;
        if (HorseInfoF.gUserJG1 > 999999)
            HorseInfoF.gUserJG1 = 999999;
        if (HorseInfoF.gUserJG2 > 999999)
            HorseInfoF.gUserJG2 = 999999;
        if (HorseInfoF.gUserJG3 > 999999)
            HorseInfoF.gUserJG3 = 999999;
        if (HorseInfoF.gUserJFirst > 999999)
            HorseInfoF.gUserJFirst = 999999;
        if (HorseInfoF.gUserJSecond > 999999)
            HorseInfoF.gUserJSecond = 999999;
        if (HorseInfoF.gUserJThird > 999999)
            HorseInfoF.gUserJThird = 999999;
        if (HorseInfoF.gUserJLost > 999999)
            HorseInfoF.gUserJLost = 999999;
            
        // Writes the capped counters back to storage; the counters themselves are not among the
        // fields sent in this request.
        HorseInfoF.SaveUserRecordStr();
        
        // The check key and time are static and are also embedded in the message, so every request
        // method overwrites the values set by the previous one.
        gConnectCheckKey = PubF.RndStrNo();
        gConnectTime = PubF.DateToStr(DateTime.Now);

        lSendData = string.Empty;
        // Fields are positional, fixed by the order of these appends, so adding or removing a line
        // shifts every later field; PubF.RndShortStrNo values sit between the real fields.
        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
        lSendData = lSendData + PubF.gVersion + PubF.gSep;
        lSendData = lSendData + PubF.CStr(PubF.gLang) + PubF.gSep;
        lSendData = lSendData + PubF.gDeviceID + PubF.gSep;
        lSendData = lSendData + PubF.Left(PubF.gDevice, 50) + PubF.gSep;
        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
        lSendData = lSendData + PubF.CStr(HorseInfoF.gUserID) + PubF.gSep;
        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
        // Only gCredits is placed between the literal "Start" and "End" marker fields.
        lSendData = lSendData + "Start" + PubF.gSep;
                        
        lSendData = lSendData + PubF.CStr(HorseInfoF.gCredits) + PubF.gSep;

        lSendData = lSendData + "End" + PubF.gSep;
        lSendData = lSendData + gConnectCheckKey + PubF.gSep;
        lSendData = lSendData + gConnectTime + PubF.gSep;

        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
        // The log shows the body as plain text, before PubF.EncodeStr is applied on the next line.
        Debug.Log("RefreshUser Send Data = " + lSendData);
        lSendData = "U02F" + PubF.gSep + PubF.EncodeStr(lSendData) + PubF.gInd;
        // A port is picked only while gOtherPort is 0: LangF.gDefaultOtherPort plus
        // PubF.Int(PubF.Rnd() * 5); later calls reuse the stored value.
        if (gOtherPort == 0)
            gOtherPort = (int)(LangF.gDefaultOtherPort + PubF.Int(PubF.Rnd() * 5));
        NetF.NetConnect(LangF.gSysIPAddress, gOtherPort, lSendData, 20);
    }

    public static void Result_RefreshUser(string lData)
    {
        string lSuccessET = string.Empty;
        DateTime lD = DateTime.Now;
                
        // The reply is split so that element 0 is the status and element 1 the payload; an empty
        // status means success, "C" is handled as a connection time-out, and any other status is
        // ignored here.
        PubF.gGDArr = PubF.getData(lData, PubF.gSep);
        lData = PubF.gGDArr[1];
        lSuccessET = PubF.gGDArr[0];
        if (lSuccessET == string.Empty)
        {
            long lMultiplyCredit = 0;
            int lBuyWaitTime = 0;
            int lBuyDupData = 0;

            // Credits are loaded before AddCredit further down adds the server's amount to them.
            HorseInfoF.getUserCredits();
            
            Debug.Log("lData=" + lData);

            PubF.gArr = PubF.getData2(lData, PubF.gSep);
            HorseInfoF.gCoin = (long)PubF.ArrayNum(PubF.gArr, 5);
            lMultiplyCredit = (long)PubF.ArrayNum(PubF.gArr, 9);
            lBuyWaitTime = (int)PubF.ArrayNum(PubF.gArr, 11);
            lBuyDupData = (int)PubF.ArrayNum(PubF.gArr, 12);
            HorseInfoF.gUserRank = (long)PubF.ArrayNum(PubF.gArr, 14);
            HorseInfoF.gUserJRank = (long)PubF.ArrayNum(PubF.gArr, 15);
            
            HorseInfoF.gUserChampINT = (int)PubF.ArrayNum(PubF.gArr, 16);
            HorseInfoF.gUserChampG1 = (int)PubF.ArrayNum(PubF.gArr, 17);
            HorseInfoF.gUserChampG2 = (int)PubF.ArrayNum(PubF.gArr, 18);
            HorseInfoF.gUserChampG3 = (int)PubF.ArrayNum(PubF.gArr, 19);
            HorseInfoF.gUserChampFirst = (int)PubF.ArrayNum(PubF.gArr, 20);
            HorseInfoF.gUserChampSecond = (int)PubF.ArrayNum(PubF.gArr, 21);
            HorseInfoF.gUserChampThird = (int)PubF.ArrayNum(PubF.gArr, 22);
            HorseInfoF.gUserChampLost = (int)PubF.ArrayNum(PubF.gArr, 23);
            HorseInfoF.gUserChampJINT = (int)PubF.ArrayNum(PubF.gArr, 24);
            HorseInfoF.gUserChampJG1 = (int)PubF.ArrayNum(PubF.gArr, 25);
            HorseInfoF.gUserChampJG2 = (int)PubF.ArrayNum(PubF.gArr, 26);
            HorseInfoF.gUserChampJG3 = (int)PubF.ArrayNum(PubF.gArr, 27);
            HorseInfoF.gUserChampJFirst = (int)PubF.ArrayNum(PubF.gArr, 28);
            HorseInfoF.gUserChampJSecond = (int)PubF.ArrayNum(PubF.gArr, 29);
            HorseInfoF.gUserChampJThird = (int)PubF.ArrayNum(PubF.gArr, 30);
            HorseInfoF.gUserChampJLost = (int)PubF.ArrayNum(PubF.gArr, 31);

            HorseInfoF.gUserRegInfoCoin = (int)PubF.ArrayNum(PubF.gArr, 32);
            HorseInfoF.gUserRegFBCoin = (int)PubF.ArrayNum(PubF.gArr, 33);
            HorseInfoF.gUserFirstReg = (int)PubF.ArrayNum(PubF.gArr, 34);
            HorseInfoF.gHorseGiftNo = (int)PubF.ArrayNum(PubF.gArr, 35);
            // These three purchase numbers are only logged until ConfirmPaidSpec receives them,
            // after every save below has run.
            string lBuyTrainRndNo = (string)RuntimeServices.Coerce(PubF.ArrayStr(PubF.gArr, 36, false), typeof(string));
            string lBuyExtendRndNo = (string)RuntimeServices.Coerce(PubF.ArrayStr(PubF.gArr, 37, false), typeof(string));
            string lBuyFireRndNo = (string)RuntimeServices.Coerce(PubF.ArrayStr(PubF.gArr, 38, false), typeof(string));

            HorseInfoF.gUserFirstHorse = (int)PubF.ArrayNum(PubF.gArr, 39);

            HorseInfoF.gPEV_PayHorse1 = (int)PubF.ArrayNum(PubF.gArr, 40);
            HorseInfoF.gPEV_PayHorse2 = (int)PubF.ArrayNum(PubF.gArr, 41);

            HorseInfoF.gPEV_BuyHorse1 = (int)PubF.ArrayNum(PubF.gArr, 42);
            HorseInfoF.gPEV_BuyHorse2 = (int)PubF.ArrayNum(PubF.gArr, 43);
            HorseInfoF.gPEV_BuyHorse3 = (int)PubF.ArrayNum(PubF.gArr, 44);

            // The server gives the end time as seconds from now, with 0 meaning no end date, which
            // leaves the string empty; for example 3600 yields the current time plus one hour.
            double lPayingHorse_EndDate = PubF.ArrayNum(PubF.gArr, 45);
            HorseInfoF.gPEV_PayHorse_EndDate = string.Empty;
            if (lPayingHorse_EndDate != 0)
            {
                lD = DateTime.Now;
                lD = lD.AddSeconds(lPayingHorse_EndDate);
                HorseInfoF.gPEV_PayHorse_EndDate = PubF.DateToStr(lD);
            }

            double lBuyHorse_EndDate = PubF.ArrayNum(PubF.gArr, 46);
            HorseInfoF.gPEV_BuyHorse_EndDate = string.Empty;
            if (lBuyHorse_EndDate != 0)
            {
                lD = DateTime.Now;
                lD = lD.AddSeconds(lBuyHorse_EndDate);
                HorseInfoF.gPEV_BuyHorse_EndDate = PubF.DateToStr(lD);
            }

            Debug.Log("lBuyTrainRndNo=" + lBuyTrainRndNo);
            Debug.Log("lBuyExtendRndNo=" + lBuyExtendRndNo);
            Debug.Log("lBuyFireRndNo=" + lBuyFireRndNo);

            // Fields 48 to 63 are accepted only when field 47 is "Start" and field 64 is "End"; if
            // either marker is missing, the local counters keep their capped values from
            // RefreshUser.
            string lST = (string)RuntimeServices.Coerce(PubF.ArrayStr(PubF.gArr, 47, false), typeof(string));
            if (lST == "Start")
            {
                string lEN = (string)RuntimeServices.Coerce(PubF.ArrayStr(PubF.gArr, 64, false), typeof(string));
                if (lEN == "End")
                {
                    HorseInfoF.gUserINT = (long)PubF.ArrayNum(PubF.gArr, 48);
                    HorseInfoF.gUserG1 = (long)PubF.ArrayNum(PubF.gArr, 49);
                    HorseInfoF.gUserG2 = (long)PubF.ArrayNum(PubF.gArr, 50);
                    HorseInfoF.gUserG3 = (long)PubF.ArrayNum(PubF.gArr, 51);
                    HorseInfoF.gUserFirst = (long)PubF.ArrayNum(PubF.gArr, 52);
                    HorseInfoF.gUserSecond = (long)PubF.ArrayNum(PubF.gArr, 53);
                    HorseInfoF.gUserThird = (long)PubF.ArrayNum(PubF.gArr, 54);
                    HorseInfoF.gUserLost = (long)PubF.ArrayNum(PubF.gArr, 55);
                    HorseInfoF.gUserJINT = (long)PubF.ArrayNum(PubF.gArr, 56);
                    HorseInfoF.gUserJG1 = (long)PubF.ArrayNum(PubF.gArr, 57);
                    HorseInfoF.gUserJG2 = (long)PubF.ArrayNum(PubF.gArr, 58);
                    HorseInfoF.gUserJG3 = (long)PubF.ArrayNum(PubF.gArr, 59);
                    HorseInfoF.gUserJFirst = (long)PubF.ArrayNum(PubF.gArr, 60);
                    HorseInfoF.gUserJSecond = (long)PubF.ArrayNum(PubF.gArr, 61);
                    HorseInfoF.gUserJThird = (long)PubF.ArrayNum(PubF.gArr, 62);
                    HorseInfoF.gUserJLost = (long)PubF.ArrayNum(PubF.gArr, 63);

                    HorseInfoF.SaveUserRecordStr();
                }
            }
            // The same amount is added through AddCredit and then subtracted from gTempCredits.
            HorseInfoF.AddCredit(lMultiplyCredit);
            HorseInfoF.gTempCredits = HorseInfoF.gTempCredits - lMultiplyCredit;
            // Both loops start at 1, so slot 0 is never checked; each entry flagged 1 is cleared
            // to 0 and then saved with false as the second argument.
            for (int I = 1; I < HorseInfoF.gUserJRaceTime.Length; I++)
                if (HorseInfoF.gUserJRaceTimeUpdate[I] == 1)
                {
                    HorseInfoF.gUserJRaceTimeUpdate[I] = 0;
                    HorseInfoF.SaveUserJRecord(I, false);
                }
            for (int I = 1; I < HorseInfoF.gUserRaceTime.Length; I++)
                if (HorseInfoF.gUserRaceTimeUpdate[I] == 1)
                {
                    HorseInfoF.gUserRaceTimeUpdate[I] = 0;
                    HorseInfoF.SaveUserRecord(I, false);
                }
            // Persistence runs in this order: user info, ReEncodeData, security info, system info,
            // then DataSave, and only then is ConfirmPaidSpec called.
            HorseInfoF.SaveUserInfo();
            HorseInfoF.ReEncodeData();
            HorseInfoF.SaveSecurityInfo();
            HorseInfoF.SaveSystemInfo();
            HorseInfoF.DataSave();
            HorseInfoF.ConfirmPaidSpec(lBuyTrainRndNo, lBuyExtendRndNo, lBuyFireRndNo);

            // The else branches below belong to the inner if, so the whole purchase-outcome chain
            // runs only when gConnectType is "U02"; for any other type none of it runs, though the
            // final log line still does.
            if(gConnectType == "U02")
            if (lBuyWaitTime > 0)
            {
                // Items 11, 12 and 13 finish silently, while every other item plays the coin
                // sound.
                if (InAppF.gBuyItem == 11 || InAppF.gBuyItem == 12 || InAppF.gBuyItem == 13)
                {
                }
                else
                    SoundF.SoundPlay(0, SoundF.AudBETCoin, 1, false);
                InAppF.gBuyStatus = 0;
                MsgBoxF.gMessageMode = 1;
                MsgBoxF.gMessagePeople = 1;
                // When the server names a gift horse, its value from ComHorseF.getHorseValue is
                // appended in brackets to the purchase-finished text.
                if (HorseInfoF.gHorseGiftNo > 0)
                    MsgBoxF.gMessage[1] = TxtF.Shop_PayFinishGiftHorse + "(" + ComHorseF.getHorseValue(HorseInfoF.gHorseGiftNo, PubF.gHorseArrID) + ")";
                else
                    MsgBoxF.gMessage[1] = TxtF.MSG_BuySuccess;
            }
            else  if (lBuyDupData > 0)
            {
                // A duplicate count above zero ends the purchase with the buy-error message
                // instead of a success.
                InAppF.gBuyStatus = 0;
                MsgBoxF.gMessageMode = 1;
                MsgBoxF.gMessagePeople = 1;
                MsgBoxF.gMessage[1] = TxtF.MSG_BuyError;
            }
            else if (InAppF.gBuyWaitTime < 1)
            {
                // Retries only while gBuyWaitTime is below 1. Trace: starting at 0, this sets
                // status 6, a wait of 8000 and the counter to 1. If a later reply still has no
                // wait time and no duplicate, the counter is 1 and the final branch shows the
                // please-wait message.
                InAppF.gBuyStatus = 6;
                InAppF.gBuyWaitRefresh = 8000;
                InAppF.gBuyWaitTime = InAppF.gBuyWaitTime + 1;
                Debug.Log("Retry ");
            }
            else
            {
                InAppF.gBuyStatus = 0;
                MsgBoxF.gMessageMode = 1;
                MsgBoxF.gMessagePeople = 1;
                MsgBoxF.gMessage[1] = TxtF.MSG_BuyWait;
            }
            Debug.Log("Buy Item Successful");
        }
        else if (lSuccessET == "C")
        {
            // A time-out also resets gBuyStatus to 0, so a purchase in progress is dropped before
            // the disconnect message appears.
            InAppF.gBuyStatus = 0;
            Debug.Log("Connecting Time out");
            MsgBoxF.gMessageMode = 1;
            MsgBoxF.gMessagePeople = 1;
            MsgBoxF.gMessage[1] = TxtF.MSG_Disconnect;
        }
    }

    public static void getUserGiftHorse()
    {
        string lSendData = string.Empty;
        gConnectCheckKey = PubF.RndStrNo();
        gConnectTime = PubF.DateToStr(DateTime.Now);

        lSendData = string.Empty;
        // The field order here differs from RefreshUser: the version comes second and no device
        // fields are included.
        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
        lSendData = lSendData + PubF.gVersion + PubF.gSep;
        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
        lSendData = lSendData + PubF.CStr(PubF.gLang) + PubF.gSep;
        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
        lSendData = lSendData + PubF.CStr(HorseInfoF.gUserID) + PubF.gSep;
        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
        lSendData = lSendData + gConnectCheckKey + PubF.gSep;
        lSendData = lSendData + gConnectTime + PubF.gSep;
        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
                
        // The same wrapping is used as in RefreshUser, only with this request's own tag.
        lSendData = "U04" + PubF.gSep + PubF.EncodeStr(lSendData) + PubF.gInd;
        if (gOtherPort == 0)
            gOtherPort = (int)(LangF.gDefaultOtherPort + PubF.Int(PubF.Rnd() * 5));
        NetF.NetConnect(LangF.gSysIPAddress, gOtherPort, lSendData, 20);
    }

    public static void Result_getUserGiftHorse(string lData)
    {
        int Loop = 0;
        int Cnt = 0;
        int lGiftCount = 0;
        string lSuccessET = string.Empty;
        DateTime lD = DateTime.Now;

        PubF.gGDArr = PubF.getData(lData, PubF.gSep);
        lData = PubF.gGDArr[1];
        lSuccessET = PubF.gGDArr[0];
        if (lSuccessET == string.Empty)
        {
            PubF.gArr = PubF.getData2(lData, PubF.gSep);
            Loop = 0;
            // The payload starts with a gift count at index 0, followed by one triple per gift:
            // ID, HHC number and not-transfer flag.
            lGiftCount = (int)PubF.ArrayNum(PubF.gArr, Loop);
            // Caps the count by how many triples the payload could hold; for example a payload of
            // length 7 gives (7 + 1) / 3 = 2.
            int lMaxGift = (PubF.gArr.length + 1) / 3;
            // A negative count becomes 0, which leaves each array with only the unused slot 0 and
            // nothing stored.
            if (lGiftCount < 0)
                lGiftCount = 0;
            if (lGiftCount > lMaxGift)
                lGiftCount = lMaxGift;
            // The arrays are 1-based. Index 0 is never filled, so each array has lGiftCount + 1
            // elements.
            BuyHorseF.gGiftID = new long[lGiftCount + 1];
            BuyHorseF.gGiftHHCNo = new int[lGiftCount + 1];
            BuyHorseF.gGiftNotTransfer = new int[lGiftCount + 1];

            Cnt = 0;
            Loop++;
            // Trace for [2, a, b, c, d, e, f]: Loop starts at 1; with Cnt 1 it reads indexes 1 to
            // 3, with Cnt 2 it reads 4 to 6, and Loop reaches 7, which ends the loop.
            while (Loop < PubF.gArr.length)
            {
                Cnt++;
                // Once Cnt reaches the array length, extra triples are skipped by advancing Loop
                // by 3, so the loop always moves forward and ends.
                if (Cnt >= 1 && Cnt < BuyHorseF.gGiftID.Length)
                {
                    BuyHorseF.gGiftID[Cnt] = (long)PubF.ArrayNum(PubF.gArr, Loop);
                    Loop++;
                    BuyHorseF.gGiftHHCNo[Cnt] = (int)PubF.ArrayNum(PubF.gArr, Loop);
                    Loop++;
                    BuyHorseF.gGiftNotTransfer[Cnt] = (int)PubF.ArrayNum(PubF.gArr, Loop);
                    Loop++;
                }
                else
                    Loop = Loop + 3;
            }
            // Selection is reset to 1 even when no gift was read, but index 1 exists in the arrays
            // only when lGiftCount is at least 1.
            BuyHorseF.gGiftStart = 1;
            BuyHorseF.gSelectGift = 1;

            // Stores the current time plus one hour as a string in BuyHorseF.gGiftRefreshTime.
            lD = DateTime.Now;
            lD = lD.AddHours(1);
            BuyHorseF.gGiftRefreshTime = PubF.DateToStr(lD);
        }
        else if (lSuccessET == "E")
        {
            PubF.gArr = PubF.getData2(lData, PubF.gSep);
            // The error code is kept as an object and compared with
            // RuntimeServices.EqualityOperator; "B" shows the account-blocked message, "1" shows
            // the system error, and any other code shows nothing.
            object lErrCode = PubF.ArrayStr(PubF.gArr, 0, false);
            if (RuntimeServices.EqualityOperator(lErrCode, "B"))
            {
                MsgBoxF.gMessageMode = 1;
                MsgBoxF.gMessagePeople = 1;
                MsgBoxF.gMessage[1] = TxtF.MSG_AccountBlock;
            }
            else if (RuntimeServices.EqualityOperator(lErrCode, "1"))
            {
                MsgBoxF.gMessageMode = 1;
                MsgBoxF.gMessagePeople = 1;
                MsgBoxF.gMessage[1] = TxtF.MSG_SystemError;
            }
        }
        else if (lSuccessET == "C")
        {
            // As in Result_RefreshUser, a time-out clears gBuyStatus before showing the disconnect
            // message.
            InAppF.gBuyStatus = 0;
            Debug.Log("Connecting Time out");
            MsgBoxF.gMessageMode = 1;
            MsgBoxF.gMessagePeople = 1;
            MsgBoxF.gMessage[1] = TxtF.MSG_Disconnect;
        }
    }

    public static void TransferHorse()
    {
        string lSendData = string.Empty;

        PubF.gDeviceID = PubF.Left(SystemInfo.deviceUniqueIdentifier, 100);
        gConnectCheckKey = PubF.RndStrNo();
        gConnectTime = PubF.DateToStr(DateTime.Now);

        lSendData = string.Empty;
        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
        lSendData = lSendData + PubF.gVersion + PubF.gSep;
        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
        lSendData = lSendData + PubF.CStr(PubF.gLang) + PubF.gSep;
        lSendData = lSendData + PubF.gDeviceID + PubF.gSep;
        lSendData = lSendData + PubF.Left(PubF.gDevice, 50) + PubF.gSep;
        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
        lSendData = lSendData + PubF.CStr(HorseInfoF.gUserID) + PubF.gSep;
        // Reads the gift at BuyHorseF.gSelectGift, so the gift arrays must already be filled by
        // Result_getUserGiftHorse and the index must lie within them.
        lSendData = lSendData + PubF.CStr(BuyHorseF.gGiftID[BuyHorseF.gSelectGift]) + PubF.gSep;
        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;
        // The recipient member ID is sent exactly as it is stored in
        // BuyHorseF.gInputTransferMemberID.
        lSendData = lSendData + BuyHorseF.gInputTransferMemberID + PubF.gSep;
        lSendData = lSendData + gConnectCheckKey + PubF.gSep;
        lSendData = lSendData + gConnectTime + PubF.gSep;

        lSendData = lSendData + PubF.RndShortStrNo() + PubF.gSep;

        lSendData = "U05" + PubF.gSep + PubF.EncodeStr(lSendData) + PubF.gInd;
        // The log comes after the message is built and shows only the recipient ID.
        Debug.Log("BuyHorseF.gInputTransferMemberID=" + BuyHorseF.gInputTransferMemberID);
        if (gOtherPort == 0)
            gOtherPort = (int)(LangF.gDefaultOtherPort + PubF.Int(PubF.Rnd() * 5));
        NetF.NetConnect(LangF.gSysIPAddress, gOtherPort, lSendData, 20);
    }

    public static void Result_TransferHorse(string lData)
    {
        string lSuccessET = string.Empty;

        PubF.gGDArr = PubF.getData(lData, PubF.gSep);
        lData = PubF.gGDArr[1];
        lSuccessET = PubF.gGDArr[0];
        if (lSuccessET == string.Empty)
        {
            // On success the transfer flag is cleared and BuyHorseF.DeleteRow is called before the
            // success message is shown.
            BuyHorseF.gTransferToFriend = 0;
            BuyHorseF.DeleteRow();
            MsgBoxF.gMessageMode = 1;
            MsgBoxF.gMessagePeople = 1;
            MsgBoxF.gMessage[1] = TxtF.MSG_TransferHorseSuccess;
        }
        else if (lSuccessET == "E")
        {
            PubF.gArr = PubF.getData2(lData, PubF.gSep);
            object lErrCode = PubF.ArrayStr(PubF.gArr, 0, false);
            // Codes "3" and "4" share one message, and a code outside "B" and "1" to "5" shows no
            // message.
            if (RuntimeServices.EqualityOperator(lErrCode, "B"))
            {
                MsgBoxF.gMessageMode = 1;
                MsgBoxF.gMessagePeople = 1;
                MsgBoxF.gMessage[1] = TxtF.MSG_AccountBlock;
            }
            else if (RuntimeServices.EqualityOperator(lErrCode, "1"))
            {
                MsgBoxF.gMessageMode = 1;
                MsgBoxF.gMessagePeople = 1;
                MsgBoxF.gMessage[1] = TxtF.MSG_SystemError;
            }
            else if (RuntimeServices.EqualityOperator(lErrCode, "2"))
            {
                MsgBoxF.gMessageMode = 1;
                MsgBoxF.gMessagePeople = 1;
                MsgBoxF.gMessage[1] = TxtF.MSG_MemberIDNotFound;
            }
            else if (RuntimeServices.EqualityOperator(lErrCode, "3") || RuntimeServices.EqualityOperator(lErrCode, "4"))
            {
                MsgBoxF.gMessageMode = 1;
                MsgBoxF.gMessagePeople = 1;
                MsgBoxF.gMessage[1] = TxtF.MSG_BuyHorseFromGiftError;
            }
            else if (RuntimeServices.EqualityOperator(lErrCode, "5"))
            {
                MsgBoxF.gMessageMode = 1;
                MsgBoxF.gMessagePeople = 1;
                MsgBoxF.gMessage[1] = TxtF.MSG_CannotTransferHorse;
            }
            // The transfer flag is cleared for every error code, including codes that show no
            // message.
            BuyHorseF.gTransferToFriend = 0;
        }
        else if (lSuccessET == "C")
        {
            // Unlike the error branch, a time-out leaves gTransferToFriend unchanged.
            Debug.Log("Connecting Time out");
            MsgBoxF.gMessageMode = 1;
            MsgBoxF.gMessagePeople = 1;
            MsgBoxF.gMessage[1] = TxtF.MSG_Disconnect;
        }
    }

}
