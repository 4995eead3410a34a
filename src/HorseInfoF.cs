using UnityEngine;
using System;

public partial class HorseInfoF : MonoBehaviour
{
    public virtual void Draw_Main()
    {
        bool detectableSH = true;
        int hasItem = default(int);
        PubF.DrawSimpleTexture(TexHI_bg02, 739, 0);
        // The question button is drawn only when gStopIOSBabi is 0, matching the Button4 highlight
        // in Draw_ButtonShrink.
        if (PubF.gStopIOSBabi == 0)
        {
            PubF.DrawSimpleTexture(TexSI_btn_QUESTION, 860, 273);
        }
        DrawLogoBar();
        // The `||` evaluates gHORCurTrain[gCurHORNo] first, even when the user has no horses.
        // gCurHORNo must therefore stay a valid index with zero horses.
        if (gHORCurTrain[gCurHORNo] > 0 || gUserNoofHorse == 0)
        {
            PubF.DrawSimpleTexture(TexHI_btn_dark05, 741, 16);
            PubF.DrawSimpleTexture(TexHI_btn_dark02, 741, 109);
            PubF.DrawSimpleTexture(TexHI_btn_dark03, 741, 202);
            PubF.DrawSimpleTexture(TexHI_btn_dark04, 741, 294);
            PubF.DrawSimpleTexture(TexHI_btn_dark06, 741, 480);
        }
        if (gUserNoofHorse > 0)
        {
            // The training or status glow appears only while the current horse is not already
            // training.
            if (gHORCurTrain[gCurHORNo] == 0)
            {
                if (gTrainerStatus == 0)
                {
                    PubF.DrawTextureShrink(TexHI_btn_selecting_light, RunV.gTimeElapsed, 734, 9, 2, 2);
                }
                else if (gTrainerStatus == 1)
                {
                    PubF.DrawTextureShrink(TexHI_btn_selecting_light, RunV.gTimeElapsed, 734, 195, 2, 3);
                }
            }
            // Special train notice
            if (getSpecialTrain(gHORSpecialTrain[gCurHORNo]) > 0)
            {
                PubF.DrawSimpleTexture(TexHI_number_tag[1], 728, 189);
            }
            // This resets the count before each of the four item slots adds one when its upgrade
            // level is above the horse's level.
            hasItem = 0;
            // Count items whose level is above the horse's current level
            if (gHORHA[gCurHORNo] < gHORItemALevel[gCurHORNo])
            {
                hasItem++;
            }
            if (gHORHB[gCurHORNo] < gHORItemBLevel[gCurHORNo])
            {
                hasItem++;
            }
            if (gHORHC[gCurHORNo] < gHORItemCLevel[gCurHORNo])
            {
                hasItem++;
            }
            if (gHORHD[gCurHORNo] < gHORItemDLevel[gCurHORNo])
            {
                hasItem++;
            }
            // Four checks can give at most 4, so the upper bound always holds. The count is used
            // directly as the badge index, so TexHI_number_tag needs entries up to index 4.
            if( hasItem > 0 && hasItem <= 4 )
            {
                // The item badge is shown even while training, but the glow only when the horse is
                // idle.
                if (gHORCurTrain[gCurHORNo] == 0)
                {
                    PubF.DrawTextureShrink(TexHI_btn_selecting_light, RunV.gTimeElapsed, 734, 287, 1, 4);
                }
                PubF.DrawSimpleTexture(TexHI_number_tag[hasItem], 728, 281);
            }
        }
        // The button glows when either event 3 is on or the advertisement date has passed or is
        // empty. The badge reads 2 only when both hold, otherwise 1. Because of the `||` order,
        // StrToDate is evaluated before the empty-string test.
        if (CheckEvent(3) == detectableSH || PubF.StrToDate(gUserUSR_AdvToHorseDate) < System.DateTime.Now || gUserUSR_AdvToHorseDate == string.Empty)// ADV Button
        {
            PubF.DrawTextureShrink(TexHI_btn_selecting_light, RunV.gTimeElapsed, 734, 381, 2, 7);
            if (CheckEvent(3) == detectableSH && (PubF.StrToDate(gUserUSR_AdvToHorseDate) < System.DateTime.Now || gUserUSR_AdvToHorseDate == string.Empty))// ADV Button
            {
                PubF.DrawSimpleTexture(TexHI_number_tag[2], 728, 375);
            }
            else
            {
                PubF.DrawSimpleTexture(TexHI_number_tag[1], 728, 375);
            }
        }
        // The badge reads 2 when both coin rewards are pending and 1 when only one is.
        if (gUserRegInfoCoin > 0 && gUserRegFBCoin > 0)
        {
            PubF.DrawSimpleTexture(TexHI_number_tag[2], 858, 8);
        }
        else
        {
            if (gUserRegInfoCoin > 0 || gUserRegFBCoin > 0)
            {
                PubF.DrawSimpleTexture(TexHI_number_tag[1], 858, 8);
            }
        }
        // This uses the same pattern: 2 when the offer time is still ahead and gUserFirstReg is
        // set, 1 when only one of them holds.
        if (PubF.StrToDate(gOfferX3Time) > System.DateTime.Now && gUserFirstReg > 0)
        {
            PubF.DrawSimpleTexture(TexHI_number_tag[2], 858, 74);
        }
        else
        {
            if (gUserFirstReg > 0 || PubF.StrToDate(gOfferX3Time) > System.DateTime.Now)
            {
                PubF.DrawSimpleTexture(TexHI_number_tag[1], 858, 74);
            }
        }
        // The gift frame glows only while the gift time is still in the future and at least one
        // gift is counted.
        if (PubF.StrToDate(gHorseGiftTime) > System.DateTime.Now && gHorseGiftNo > 0)
        {
            PubF.DrawTextureShrink(TexHI_btn_NOTICE_frame_light, RunV.gTimeElapsed, 855, 70, 2, 8);
        }
        // Any difference between the stored and the new event date counts as unseen, so the badge
        // stays until the two are made equal.
        if (PubF.gEventUpdateDate != PubF.gNewEventUpdateDate)
        {
            PubF.DrawTextureShrink(TexHI_btn_NOTICE_frame_light, RunV.gTimeElapsed, 855, 202, 2, 6);
            PubF.DrawSimpleTexture(TexHI_number_tag[1], 858, 206);
        }
        // The first-purchase banner shows until gUserFirstHorse becomes nonzero.
        if (gUserFirstHorse == 0)
        {
            PubF.DrawSimpleTexture(TexMA_top_bar_first_time_purchase, 530, 520);
            PubF.DrawText(TxtF.TXT_FirstHorse, 610, 515, 110, 51, TxtF.gFont_08_08, Color.yellow, PubF.gDefaultColor, 4);

        }
    }
    public virtual void Draw_Button()
    {
        bool detectable = true;
        // The refresh button and its glowing frame are drawn only while gRefreshButton is true.
        if (gRefreshButton == detectable)
        {
            PubF.DrawSimpleTexture(TexHI_diamond_refresh_bth, 859, 425);
            PubF.DrawTextureShrink(TexHI_diamond_refresh_frame, RunV.gTimeElapsed, 856, 421, 2, 5);
        }
    }
    public virtual void Draw_ButtonShrink()
    {
        int i = default(int);
        // Each highlight timer draws while above zero and loses the frame's elapsed time. The last
        // frame can push it below zero, which stops the drawing on the next frame. Each timer
        // therefore shows its highlight for about as long as the value it was set to.
        if (!(lSHKFlagLeft <= 0))
        {
            PubF.DrawSimpleTexture(TexLO_flag_arrow_L_light, 221, 251);
            lSHKFlagLeft -= RunV.gTimeElapsed;
        }
        if (!(lSHKFlagRight <= 0))
        {
            PubF.DrawSimpleTexture(TexLO_flag_arrow_R_light, 621, 251);
            lSHKFlagRight -= RunV.gTimeElapsed;
        }
        if (!(lSHKFlagConfirm <= 0))
        {
            PubF.DrawSimpleTexture(TexLO_flag_confirm_btn_light, 378, 359);
            lSHKFlagConfirm -= RunV.gTimeElapsed;
        }
        if (!(lSHKUserRecord <= 0))
        {
            PubF.DrawSimpleTexture(TexHI_bottom_button_light, 863, 14);
            lSHKUserRecord -= RunV.gTimeElapsed;
        }
        if (!(lSHKShop <= 0))
        {
            PubF.DrawSimpleTexture(TexHI_bottom_button_light, 863, 80);
            lSHKShop -= RunV.gTimeElapsed;
        }
        if (!(lSHKSetup <= 0))
        {
            PubF.DrawSimpleTexture(TexHI_bottom_button_light, 863, 146);
            lSHKSetup -= RunV.gTimeElapsed;
        }
        if (!(lSHKInfo <= 0))
        {
            PubF.DrawSimpleTexture(TexHI_bottom_button_light, 863, 212);
            lSHKInfo -= RunV.gTimeElapsed;
        }
        if (PubF.gStopIOSBabi == 0)
        {
            // This timer is counted down only while gStopIOSBabi is 0, the same condition under
            // which the question button is drawn. Otherwise it stays where it was, and its
            // highlight reappears once the flag returns to 0.
            if (!(lSHKButton4 <= 0))
            {
                PubF.DrawSimpleTexture(TexHI_bottom_button_light, 863, 278);
                lSHKButton4 -= RunV.gTimeElapsed;
            }
        }
        if (!(lSHKRefresh <= 0))
        {
            PubF.DrawSimpleTexture(TexHI_diamond_refresh_bth_light, 859, 425);
            lSHKRefresh -= RunV.gTimeElapsed;
        }
        if (!(lSHKRace <= 0))
        {
            PubF.DrawSimpleTexture(TexHI_button_light, 740, 15);
            lSHKRace -= RunV.gTimeElapsed;
        }
        if (!(lSHKHorseDetail <= 0))
        {
            PubF.DrawSimpleTexture(TexHI_button_light, 740, 108);
            lSHKHorseDetail -= RunV.gTimeElapsed;
        }
        if (!(lSHKTrain <= 0))
        {
            PubF.DrawSimpleTexture(TexHI_button_light, 740, 201);
            lSHKTrain -= RunV.gTimeElapsed;
        }
        if (!(lSHKItem <= 0))
        {
            PubF.DrawSimpleTexture(TexHI_button_light, 740, 293);
            lSHKItem -= RunV.gTimeElapsed;
        }
        if (!(lSHKPurchase <= 0))
        {
            PubF.DrawSimpleTexture(TexHI_button_light, 740, 386);
            lSHKPurchase -= RunV.gTimeElapsed;
        }
        if (!(lSHKRetire <= 0))
        {
            PubF.DrawSimpleTexture(TexHI_button_light, 740, 479);
            lSHKRetire -= RunV.gTimeElapsed;
        }
        if (!(lSHKHorseList <= 0))
        {
            PubF.DrawSimpleTexture(TexHL_open_board_light, 483, 28);
            lSHKHorseList -= RunV.gTimeElapsed;
        }
        if (!(lSHKHorsePrev <= 0))
        {
            PubF.DrawSimpleTexture(TexHL_left_btn_light, 390, 4);
            lSHKHorsePrev -= RunV.gTimeElapsed;
        }
        if (!(lSHKHorseNext <= 0))
        {
            PubF.DrawSimpleTexture(TexHL_right_btn_light, 604, 4);
            lSHKHorseNext -= RunV.gTimeElapsed;
        }
        if (!(lSHKHorsePageUp <= 0))
        {
            PubF.DrawSimpleTexture(TexHL_L_btn_light, 370, 460);
            lSHKHorsePageUp -= RunV.gTimeElapsed;
        }
        if (!(lSHKHorsePageDown <= 0))
        {
            PubF.DrawSimpleTexture(TexHL_R_btn_light, 623, 460);
            lSHKHorsePageDown -= RunV.gTimeElapsed;
        }
        if (!(lSHKHorseMoveUp <= 0))
        {
            PubF.DrawSimpleTexture(TexHL_select_UP_btn_light, 462, 460);
            lSHKHorseMoveUp -= RunV.gTimeElapsed;
        }
        if (!(lSHKHorseMoveDown <= 0))
        {
            PubF.DrawSimpleTexture(TexHL_select_DOWN_btn_light, 540, 460);
            lSHKHorseMoveDown -= RunV.gTimeElapsed;
        }
        if (!(lSHKChangeName <= 0))
        {
            PubF.DrawSimpleTexture(TexHI_button_name_light, 259, 13);
            lSHKChangeName -= RunV.gTimeElapsed;
        }
        // Index 0 is skipped, so slot 1 is the first button. Rows are 73 apart, for example i = 3
        // gives y = 135 + 2 * 73 = 281.
        for (i = 1; i < lSHKTrainItem.Length; i++)
        {
            if (!(lSHKTrainItem[i] <= 0))
            {
                PubF.DrawSimpleTexture(TexTR_train_button_light, 16, 135 + (i - 1) * 73);
                lSHKTrainItem[i] -= RunV.gTimeElapsed;
            }
        }
        if (!(lSHKEquipItem[1] <= 0))
        {
            PubF.DrawSimpleTexture(TexEQ_train_button_light, 14, 84);
            lSHKEquipItem[1] -= RunV.gTimeElapsed;
        }
        if (!(lSHKEquipItem[2] <= 0))
        {
            PubF.DrawSimpleTexture(TexEQ_train_button_light, 14, 203);
            lSHKEquipItem[2] -= RunV.gTimeElapsed;
        }
        if (!(lSHKEquipItem[3] <= 0))
        {
            PubF.DrawSimpleTexture(TexEQ_train_button_light, 14, 321);
            lSHKEquipItem[3] -= RunV.gTimeElapsed;
        }
        if (!(lSHKEquipItem[4] <= 0))
        {
            PubF.DrawSimpleTexture(TexEQ_train_button_light, 14, 440);
            lSHKEquipItem[4] -= RunV.gTimeElapsed;
        }
        if (!(lSHKPaidSpec <= 0))
        {
            PubF.DrawSimpleTexture(TexHI_btn_SpecTrain_selecting, 309, 511);
            lSHKPaidSpec -= RunV.gTimeElapsed;
        }
        if (!(lSHKPaidYes <= 0))
        {
            // The timer runs down whatever gPaidTrainScreen is. With a value other than 1 to 3
            // nothing is drawn, but the time is still spent.
            if (gPaidTrainScreen == 1)
            {
                PubF.DrawSimpleTexture(TexHI_SpecTrain_table_Yes_light, 336, 373);
            }
            else if (gPaidTrainScreen == 2)
            {
                PubF.DrawSimpleTexture(TexHI_SpecTrain_table_Yes_light, 336, 294);
            }
            else if (gPaidTrainScreen == 3)
            {
                PubF.DrawSimpleTexture(TexHI_SpecTrain_table_Yes_light, 336, 310);
            }
            lSHKPaidYes -= RunV.gTimeElapsed;
        }
        if (!(lSHKPaidNo <= 0))
        {
            if (gPaidTrainScreen == 1)
            {
                PubF.DrawSimpleTexture(TexHI_SpecTrain_table_No_light, 477, 373);
            }
            else if (gPaidTrainScreen == 2)
            {
                PubF.DrawSimpleTexture(TexHI_SpecTrain_table_No_light, 477, 294);
            }
            else if (gPaidTrainScreen == 3)
            {
                PubF.DrawSimpleTexture(TexHI_SpecTrain_table_No_light, 477, 310);
            }
            lSHKPaidNo -= RunV.gTimeElapsed;
        }
    }

    public const int gNoofHorse = 50;
    public const int gNoofRaceRecord = 100;

    [NonSerialized] public static long gCredits;
    [NonSerialized] public static long gTempCredits;
    [NonSerialized] public static long gCoin;
    [NonSerialized] public static int gCurHORNo;
    [NonSerialized] public static int gUserNoofHorse;
    [NonSerialized] public static int gRetireHorse;
    [NonSerialized] public static int gListStartNo = 1;
    [NonSerialized] public static bool gRefreshButton;
    [NonSerialized] public static bool gGetVersion;

    [NonSerialized] public static long gUserID;
    [NonSerialized] public static string gUserName = string.Empty;
    [NonSerialized] public static string gUserLoginID = string.Empty;
    [NonSerialized] public static string gUserPWD = string.Empty;
    [NonSerialized] public static string gUserFacebookID = string.Empty;
    [NonSerialized] public static string gUserOldSave = string.Empty;
    [NonSerialized] public static double gUserPayAmount;
    [NonSerialized] public static int gUserLOCID;
    [NonSerialized] public static int gUserRegInfoCoin;
    [NonSerialized] public static int gUserRegFBCoin;
    [NonSerialized] public static int gUserFirstReg;
    [NonSerialized] public static int gUserFirstHorse;
    [NonSerialized] public static int gPostFBGetCreditsTime;
    [NonSerialized] public static int gPostFBGetCreditsTimeBK;
    [NonSerialized] public static string gUserUSR_AdvToHorseDate = string.Empty;
    [NonSerialized] public static string gOfferX3Time = string.Empty;
    [NonSerialized] public static string gHorseGiftTime = string.Empty;
    [NonSerialized] public static int gHorseGiftNo;
    [NonSerialized] public static int gFirstHorseGiftNo;
    [NonSerialized] public static int gBlueFireNoofHorse;
    [NonSerialized] public static string gBlueFireDateTime = string.Empty;
    [NonSerialized] public static int gPEV_PayHorse1;
    [NonSerialized] public static int gPEV_PayHorse2;
    [NonSerialized] public static int gPEV_BuyHorse1;
    [NonSerialized] public static int gPEV_BuyHorse2;
    [NonSerialized] public static int gPEV_BuyHorse3;
    [NonSerialized] public static string gPEV_PayHorse_EndDate = string.Empty;
    [NonSerialized] public static string gPEV_BuyHorse_EndDate = string.Empty;

    [NonSerialized] public static bool gUserPrepareShirt;
    [NonSerialized] public static int gUserCapStyle;
    [NonSerialized] public static int gUserCapColour0;
    [NonSerialized] public static int gUserCapColour1;
    [NonSerialized] public static int gUserCapColour2;
    [NonSerialized] public static int gUserBodyStyle;
    [NonSerialized] public static int gUserBodyColour0;
    [NonSerialized] public static int gUserBodyColour1;
    [NonSerialized] public static int gUserBodyColour2;
    [NonSerialized] public static int gUserSleeveStyle;
    [NonSerialized] public static int gUserSleeveColour0;
    [NonSerialized] public static int gUserSleeveColour1;
    [NonSerialized] public static int gUserSleeveColour2;

    [NonSerialized] public static long gUserRank;
    [NonSerialized] public static long gUserJRank;
    [NonSerialized] public static long gUserINT;
    [NonSerialized] public static long gUserG1;
    [NonSerialized] public static long gUserG2;
    [NonSerialized] public static long gUserG3;
    [NonSerialized] public static long gUserFirst;
    [NonSerialized] public static long gUserSecond;
    [NonSerialized] public static long gUserThird;
    [NonSerialized] public static long gUserLost;
    [NonSerialized] public static long gUserJINT;
    [NonSerialized] public static long gUserJG1;
    [NonSerialized] public static long gUserJG2;
    [NonSerialized] public static long gUserJG3;
    [NonSerialized] public static long gUserJFirst;
    [NonSerialized] public static long gUserJSecond;
    [NonSerialized] public static long gUserJThird;
    [NonSerialized] public static long gUserJLost;

    [NonSerialized] public static int gUserChampINT;
    [NonSerialized] public static int gUserChampG1;
    [NonSerialized] public static int gUserChampG2;
    [NonSerialized] public static int gUserChampG3;
    [NonSerialized] public static int gUserChampFirst;
    [NonSerialized] public static int gUserChampSecond;
    [NonSerialized] public static int gUserChampThird;
    [NonSerialized] public static int gUserChampLost;
    [NonSerialized] public static int gUserChampJINT;
    [NonSerialized] public static int gUserChampJG1;
    [NonSerialized] public static int gUserChampJG2;
    [NonSerialized] public static int gUserChampJG3;
    [NonSerialized] public static int gUserChampJFirst;
    [NonSerialized] public static int gUserChampJSecond;
    [NonSerialized] public static int gUserChampJThird;
    [NonSerialized] public static int gUserChampJLost;

    [NonSerialized] public static string gUserCupChampStartDate = string.Empty;
    [NonSerialized] public static string gUserCupChampEndDate = string.Empty;
    [NonSerialized] public static int gUserCupChampINT;
    [NonSerialized] public static int gUserCupChampG1;
    [NonSerialized] public static int gUserCupChampG2;
    [NonSerialized] public static int gUserCupChampG3;
    [NonSerialized] public static int gUserCupChampCurTotal;
    [NonSerialized] public static string gUserCupChampStr = string.Empty;
    [NonSerialized] public static int gUserCupChampJINT;
    [NonSerialized] public static int gUserCupChampJG1;
    [NonSerialized] public static int gUserCupChampJG2;
    [NonSerialized] public static int gUserCupChampJG3;
    [NonSerialized] public static int gUserCupChampCurJTotal;
    [NonSerialized] public static string gUserCupChampJStr = string.Empty;

    [NonSerialized] public static double[] gUserRaceTime = new double[gNoofRaceRecord];
    [NonSerialized] public static int[] gUserJockeyID = new int[gNoofRaceRecord];
    [NonSerialized] public static int[] gUserHORID = new int[gNoofRaceRecord];
    [NonSerialized] public static int[] gUserRaceTimeUpdate = new int[gNoofRaceRecord];
    [NonSerialized] public static double[] gUserJRaceTime = new double[gNoofRaceRecord];
    [NonSerialized] public static int[] gUserJJockeyID = new int[gNoofRaceRecord];
    [NonSerialized] public static int[] gUserJHORID = new int[gNoofRaceRecord];
    [NonSerialized] public static int[] gUserJRaceTimeUpdate = new int[gNoofRaceRecord];

    [NonSerialized] public static string[] gEventStartDate = NewStrArr(1);
    [NonSerialized] public static string[] gEventEndDate = NewStrArr(1);
    [NonSerialized] public static int[] gEventEvent = new int[1];
    [NonSerialized] public static DateTime[] gEventActualStartDate = new DateTime[1];
    [NonSerialized] public static DateTime[] gEventActualEndDate = new DateTime[1];
    [NonSerialized] public static int[] gSchID = new int[6];

    [NonSerialized] public static string[] gSaveHorseKey = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static long[] gSecHorseCheckSum = new long[gNoofHorse + 1];
    [NonSerialized] public static string[] gHORCheckStr = NewStrArr(gNoofHorse + 1);

    [NonSerialized] public static string[] gHORName = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static int[] gHORGrade = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORPoint = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORAge = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORAgeRace = new int[gNoofHorse + 1];
    [NonSerialized] public static string[] gHORSex = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static string[] gHORPeriod = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static int[] gHORWeight = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORBWeight1 = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORBWeight2 = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORStarting = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORTurnRound = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORControl = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORBMaxSpeed = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORMaxSpeed = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORBTopPower = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORTopPower = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORAddMaxSpeed = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORAddTopPower = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORDistance = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORMinDistance = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORMaxDistance = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORRunningMethod = new int[gNoofHorse + 1];
    [NonSerialized] public static string[] gHORGoodRM = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static int[] gHORRMPos = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORHR = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORHair = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORHA = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORHB = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORHC = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORHD = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORItemALevel = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORItemBLevel = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORItemCLevel = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORItemDLevel = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORG1 = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORG2 = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORG3 = new int[gNoofHorse + 1];
    [NonSerialized] public static string[] gHORFather = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static string[] gHORMother = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static int[] gHORAllowTrain = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORBAllowTrain = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORCurTrain = new int[gNoofHorse + 1];
    [NonSerialized] public static string[] gHORSpecialTrain = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static string[] gHORTrainFinishTime = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static int[] gHORTrainSecond = new int[gNoofHorse + 1];
    [NonSerialized] public static string[] gHORWinCupRace = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static int[] gHORStatus = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORAgeTrain = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORINT = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORFirst = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORSecond = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORThird = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORFourth = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORLost = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORRunDerby = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORisRacing = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORID = new int[gNoofHorse + 1];
    [NonSerialized] public static string[] gHORBornDate = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static string[] gHORHorseChampStr1 = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static string[] gHORHorseChampStr2 = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static string[] gHORHorseChampStr3 = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static string[] gHORHorseChampStr4 = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static string[] gHORHorseChampJStr1 = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static string[] gHORHorseChampJStr2 = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static string[] gHORHorseChampJStr3 = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static string[] gHORHorseChampJStr4 = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static int[] gHORHorseChampType = new int[gNoofHorse + 1];
    [NonSerialized] public static string[] gHORHorseChampRndNo = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static int[] gHORFoot = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gHORWHSNo = new int[gNoofHorse + 1];
    [NonSerialized] public static string[] gHORBuyTrainRndNo = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static string[] gHORBuyExtendRndNo = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static int[] gHORBuyExtendReady = new int[gNoofHorse + 1];
    [NonSerialized] public static string[] gHORBuyFireRndNo = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static string[] gHORBuyFireOK = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static string[] gHORBuyFireSecrityCode = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static int[] gHORBuyFireReady = new int[gNoofHorse + 1];

    [NonSerialized] public static string[] gStableAction = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static string[] gStable2Action = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static int[] gStableCurActionNo2 = new int[gNoofHorse + 1];
    [NonSerialized] public static Vector3[] gRunHorsePos = new Vector3[gNoofHorse + 1];
    [NonSerialized] public static Vector3[] gRunHorseRot = new Vector3[gNoofHorse + 1];
    [NonSerialized] public static float[] gRunHorseDiff = new float[gNoofHorse + 1];
    [NonSerialized] public static string[] gTrainChange = NewStrArr(gNoofHorse + 1);
    [NonSerialized] public static int[] gTrainRNDNo1 = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gTrainRNDNo2 = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gTrainRNDNo3 = new int[gNoofHorse + 1];
    [NonSerialized] public static int[] gTrainRNDNo12 = new int[gNoofHorse + 1];

    [NonSerialized] public static int gTrainerStatus;
    [NonSerialized] public static string[] gTrainerMsg = NewStrArr(3);
    [NonSerialized] public static bool gHorseAnimationStop = true;
    [NonSerialized] public static int gHorseChamp;
    [NonSerialized] public static int gHorseDetailChamp;
    [NonSerialized] public static int gHorseDetailClass = 1;
    [NonSerialized] public static bool gHorseDetailClose = true;
    [NonSerialized] public static bool gHorseTrainClose = true;
    [NonSerialized] public static bool gHorseEquipClose = true;
    [NonSerialized] public static int gHorseCupWinCount;
    [NonSerialized] public static int[] gHorseCupWinList = new int[101];
    [NonSerialized] public static int gPaidTrainButton;
    [NonSerialized] public static int gPaidTrainScreen;

    [NonSerialized] public static Texture TexPU_logo_bar;
    [NonSerialized] public static Texture TexPU_list_bar;
    [NonSerialized] public static Texture TexPU_list_bar2;

    public Texture TexHI_bg02;
    public Texture TexSI_btn_QUESTION;
    public Texture TexHI_btn_dark02;
    public Texture TexHI_btn_dark03;
    public Texture TexHI_btn_dark04;
    public Texture TexHI_btn_dark05;
    public Texture TexHI_btn_dark06;
    public Texture TexHI_btn_selecting_light;
    public Texture[] TexHI_number_tag = new Texture[5];
    public Texture TexHI_btn_NOTICE_frame_light;
    public Texture TexMA_top_bar_first_time_purchase;
    public Texture TexHI_diamond_refresh_bth;
    public Texture TexHI_diamond_refresh_bth_light;
    public Texture TexHI_diamond_refresh_frame;
    public Texture TexLO_flag_arrow_L_light;
    public Texture TexLO_flag_arrow_R_light;
    public Texture TexLO_flag_confirm_btn_light;
    public Texture TexHI_bottom_button_light;
    public Texture TexHI_button_light;
    public Texture TexHI_button_name_light;
    public Texture TexHL_open_board_light;
    public Texture TexHL_left_btn_light;
    public Texture TexHL_right_btn_light;
    public Texture TexHL_L_btn_light;
    public Texture TexHL_R_btn_light;
    public Texture TexHL_select_UP_btn_light;
    public Texture TexHL_select_DOWN_btn_light;
    public Texture TexTR_train_button_light;
    public Texture TexEQ_train_button_light;
    public Texture TexHI_btn_SpecTrain_selecting;
    public Texture TexHI_SpecTrain_table_Yes_light;
    public Texture TexHI_SpecTrain_table_No_light;
    public Texture TexHI_info1_style_sign;
    public Texture TexHI_info1_style_sign_half;
    public Texture TexTR_arrow_up;
    public Texture TexTR_arrow_down;
    public Texture TexTR_eating_bar;
    public Texture TexTR_eating_bar_bg;
    public Texture TexTR_train_bar;
    public Texture TexTR_train_bar2;
    public Texture TexTR_train_bar3;
    public Texture[] TexIR_HPHorseBody = new Texture[14];
    public Texture[] TexIR_HorseHair = new Texture[7];
    public Texture2D[] TexHorseBody = new Texture2D[14];
    public Texture2D[] TexHorseHair = new Texture2D[7];
    public Texture2D[] TexHorseObj = new Texture2D[10];
    public Texture2D TexHorseCloth;
    public Texture2D[] TexHorseClothNo;
    public Texture2D[] TexHorse;
    public Texture2D[] TexJockey;
    public Texture2D TexHorse_Shadow;
    public Texture Textrainer;
    public Texture2D TexShirtBG;
    public Texture2D TexCap0;
    public Texture2D TexBody0;
    public Texture2D TexSleeve0;
    public Texture2D TexTempCap;
    public Texture2D TexTempBody;
    public Texture2D TexTempSleeve;

    public GameObject lStable;
    public GameObject lStableRenderer1;
    public GameObject lStableRenderer2;
    public GameObject[] lRunHorse;
    public GameObject[] lRunHorseRenderer;
    public GameObject[] lRunJockey;
    public GameObject[] lRunJockeyRenderer1;
    public GameObject[] lRunShadow;
    public string[] lHorseAnimation = new string[41];
    public string[] lHorseAction = new string[21];
    public string[] lRunHorseAction = new string[12];
    public string[] lRunJockeyAction = new string[18];
    public float lIdleInterval;
    public int lLastActionNo;
    public int lLastActionNo2;
    public bool lInitFlag;
    public string[] lFlagName = new string[25];
    public int lStartFlagNo;

    public float lSHKFlagLeft;
    public float lSHKFlagRight;
    public float lSHKFlagConfirm;
    public float lSHKUserRecord;
    public float lSHKShop;
    public float lSHKSetup;
    public float lSHKInfo;
    public float lSHKButton4;
    public float lSHKRefresh;
    public float lSHKRace;
    public float lSHKHorseDetail;
    public float lSHKTrain;
    public float lSHKItem;
    public float lSHKPurchase;
    public float lSHKRetire;
    public float lSHKHorseList;
    public float lSHKHorsePrev;
    public float lSHKHorseNext;
    public float lSHKHorsePageUp;
    public float lSHKHorsePageDown;
    public float lSHKHorseMoveUp;
    public float lSHKHorseMoveDown;
    public float lSHKChangeName;
    public float[] lSHKTrainItem = new float[7];
    public float[] lSHKEquipItem = new float[5];
    public float lSHKPaidSpec;
    public float lSHKPaidYes;
    public float lSHKPaidNo;

    private static string[] lRecArr = new string[0];
    private static int lRecPos;
    private static string lRecStr = string.Empty;

    private static string[] NewStrArr(int lSize)
    {
        string[] lArr = new string[lSize];
        for (int i = 0; i < lSize; i++) lArr[i] = string.Empty;
        return lArr;
    }

    private static void RecNew()
    {
        lRecStr = string.Empty;
    }

    private static void RecAdd(object lValue)
    {
        if (lValue is string) lValue = PubF.EncodeStr((string)lValue);
        lRecStr = lRecStr + Convert.ToString(lValue, System.Globalization.CultureInfo.InvariantCulture) + PubF.gSep;
    }

    private static void RecOpen(string lEncoded)
    {
        lRecArr = PubF.DecodeStr(lEncoded).Split(new string[] { PubF.gSep }, StringSplitOptions.None);
        lRecPos = 0;
    }

    private static string RecRaw()
    {
        string lValue = string.Empty;
        if (lRecPos < lRecArr.Length) lValue = lRecArr[lRecPos];
        lRecPos++;
        return lValue;
    }

    private static string RecStr()
    {
        return PubF.DecodeStr(RecRaw());
    }

    private static double RecNum()
    {
        double lValue = 0;
        double.TryParse(RecRaw(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out lValue);
        return lValue;
    }

    private static int RecInt()
    {
        return (int)RecNum();
    }

    private static long RecLong()
    {
        long lValue = 0;
        string lStr = RecRaw();
        if (!long.TryParse(lStr, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out lValue))
        {
            double lNum = 0;
            double.TryParse(lStr, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out lNum);
            lValue = (long)lNum;
        }
        return lValue;
    }

    private static string LoadPref(string lKey)
    {
        return PlayerPrefs.GetString(lKey, string.Empty);
    }

    public static long HorseCheckSum(string lCheckStr)
    {
        long lSum = 0;
        int i = 0;
        for (i = 0; i < lCheckStr.Length; i++)
        {
            lSum = (lSum * 31 + (long)lCheckStr[i] * (i + 1)) % 2147483647;
        }
        return lSum;
    }

    public static void SaveHorseInfo(int lHORNo)
    {
        int i = 0;
        bool lUsed = false;
        if (gSaveHorseKey[lHORNo] == string.Empty)
        {
            do
            {
                gSaveHorseKey[lHORNo] = PubF.RndStrNo();
                lUsed = gSaveHorseKey[lHORNo] == string.Empty;
                for (i = 1; i < gSaveHorseKey.Length; i++)
                {
                    if (i != lHORNo && gSaveHorseKey[i] == gSaveHorseKey[lHORNo]) lUsed = true;
                }
            } while (lUsed);
        }

        RecNew();
        RecAdd(gHORName[lHORNo]);
        RecAdd(gHORGrade[lHORNo]);
        RecAdd(gHORPoint[lHORNo]);
        RecAdd(gHORAge[lHORNo]);
        RecAdd(gHORAgeRace[lHORNo]);
        RecAdd(gHORSex[lHORNo]);
        RecAdd(gHORPeriod[lHORNo]);
        RecAdd(gHORWeight[lHORNo]);
        RecAdd(gHORBWeight1[lHORNo]);
        RecAdd(gHORBWeight2[lHORNo]);
        RecAdd(gHORStarting[lHORNo]);
        RecAdd(gHORTurnRound[lHORNo]);
        RecAdd(gHORControl[lHORNo]);
        RecAdd(gHORBMaxSpeed[lHORNo]);
        RecAdd(gHORMaxSpeed[lHORNo]);
        RecAdd(gHORBTopPower[lHORNo]);
        RecAdd(gHORTopPower[lHORNo]);
        RecAdd(gHORAddMaxSpeed[lHORNo]);
        RecAdd(gHORAddTopPower[lHORNo]);
        RecAdd(gHORDistance[lHORNo]);
        RecAdd(gHORMinDistance[lHORNo]);
        RecAdd(gHORMaxDistance[lHORNo]);
        RecAdd(gHORRunningMethod[lHORNo]);
        RecAdd(gHORGoodRM[lHORNo]);
        RecAdd(gHORRMPos[lHORNo]);
        RecAdd(gHORHR[lHORNo]);
        RecAdd(gHORHair[lHORNo]);
        RecAdd(gHORHA[lHORNo]);
        RecAdd(gHORHB[lHORNo]);
        RecAdd(gHORHC[lHORNo]);
        RecAdd(gHORHD[lHORNo]);
        RecAdd(gHORItemALevel[lHORNo]);
        RecAdd(gHORItemBLevel[lHORNo]);
        RecAdd(gHORItemCLevel[lHORNo]);
        RecAdd(gHORItemDLevel[lHORNo]);
        RecAdd(gHORG1[lHORNo]);
        RecAdd(gHORG2[lHORNo]);
        RecAdd(gHORG3[lHORNo]);
        RecAdd(gHORFather[lHORNo]);
        RecAdd(gHORMother[lHORNo]);
        RecAdd(gHORAllowTrain[lHORNo]);
        RecAdd(gHORBAllowTrain[lHORNo]);
        RecAdd(gHORCurTrain[lHORNo]);
        RecAdd(gHORSpecialTrain[lHORNo]);
        RecAdd(gHORTrainFinishTime[lHORNo]);
        RecAdd(gHORTrainSecond[lHORNo]);
        RecAdd(gHORWinCupRace[lHORNo]);
        RecAdd(gHORStatus[lHORNo]);
        RecAdd(gHORAgeTrain[lHORNo]);
        RecAdd(gHORINT[lHORNo]);
        RecAdd(gHORFirst[lHORNo]);
        RecAdd(gHORSecond[lHORNo]);
        RecAdd(gHORThird[lHORNo]);
        RecAdd(gHORFourth[lHORNo]);
        RecAdd(gHORLost[lHORNo]);
        RecAdd(gHORRunDerby[lHORNo]);
        RecAdd(gHORisRacing[lHORNo]);
        RecAdd(gHORID[lHORNo]);
        RecAdd(gHORBornDate[lHORNo]);
        RecAdd(gHORHorseChampStr1[lHORNo]);
        RecAdd(gHORHorseChampStr2[lHORNo]);
        RecAdd(gHORHorseChampStr3[lHORNo]);
        RecAdd(gHORHorseChampStr4[lHORNo]);
        RecAdd(gHORHorseChampJStr1[lHORNo]);
        RecAdd(gHORHorseChampJStr2[lHORNo]);
        RecAdd(gHORHorseChampJStr3[lHORNo]);
        RecAdd(gHORHorseChampJStr4[lHORNo]);
        RecAdd(gHORHorseChampType[lHORNo]);
        RecAdd(gHORHorseChampRndNo[lHORNo]);
        RecAdd(gHORFoot[lHORNo]);
        RecAdd(gHORWHSNo[lHORNo]);
        RecAdd(gHORBuyTrainRndNo[lHORNo]);
        RecAdd(gHORBuyExtendRndNo[lHORNo]);
        RecAdd(gHORBuyExtendReady[lHORNo]);
        RecAdd(gHORBuyFireRndNo[lHORNo]);
        RecAdd(gHORBuyFireOK[lHORNo]);
        RecAdd(gHORBuyFireSecrityCode[lHORNo]);

        gHORCheckStr[lHORNo] = PubF.EncodeStr(lRecStr);
        PlayerPrefs.SetString("HOR" + gSaveHorseKey[lHORNo], gHORCheckStr[lHORNo]);
    }

    public static void getHorseFromCheckStr(int lHORNo)
    {
        if (gHORCheckStr[lHORNo] == string.Empty) return;

        RecOpen(gHORCheckStr[lHORNo]);
        gHORName[lHORNo] = RecStr();
        gHORGrade[lHORNo] = RecInt();
        gHORPoint[lHORNo] = RecInt();
        gHORAge[lHORNo] = RecInt();
        gHORAgeRace[lHORNo] = RecInt();
        gHORSex[lHORNo] = RecStr();
        gHORPeriod[lHORNo] = RecStr();
        gHORWeight[lHORNo] = RecInt();
        gHORBWeight1[lHORNo] = RecInt();
        gHORBWeight2[lHORNo] = RecInt();
        gHORStarting[lHORNo] = RecInt();
        gHORTurnRound[lHORNo] = RecInt();
        gHORControl[lHORNo] = RecInt();
        gHORBMaxSpeed[lHORNo] = RecInt();
        gHORMaxSpeed[lHORNo] = RecInt();
        gHORBTopPower[lHORNo] = RecInt();
        gHORTopPower[lHORNo] = RecInt();
        gHORAddMaxSpeed[lHORNo] = RecInt();
        gHORAddTopPower[lHORNo] = RecInt();
        gHORDistance[lHORNo] = RecInt();
        gHORMinDistance[lHORNo] = RecInt();
        gHORMaxDistance[lHORNo] = RecInt();
        gHORRunningMethod[lHORNo] = RecInt();
        gHORGoodRM[lHORNo] = RecStr();
        gHORRMPos[lHORNo] = RecInt();
        gHORHR[lHORNo] = RecInt();
        gHORHair[lHORNo] = RecInt();
        gHORHA[lHORNo] = RecInt();
        gHORHB[lHORNo] = RecInt();
        gHORHC[lHORNo] = RecInt();
        gHORHD[lHORNo] = RecInt();
        gHORItemALevel[lHORNo] = RecInt();
        gHORItemBLevel[lHORNo] = RecInt();
        gHORItemCLevel[lHORNo] = RecInt();
        gHORItemDLevel[lHORNo] = RecInt();
        gHORG1[lHORNo] = RecInt();
        gHORG2[lHORNo] = RecInt();
        gHORG3[lHORNo] = RecInt();
        gHORFather[lHORNo] = RecStr();
        gHORMother[lHORNo] = RecStr();
        gHORAllowTrain[lHORNo] = RecInt();
        gHORBAllowTrain[lHORNo] = RecInt();
        gHORCurTrain[lHORNo] = RecInt();
        gHORSpecialTrain[lHORNo] = RecStr();
        gHORTrainFinishTime[lHORNo] = RecStr();
        gHORTrainSecond[lHORNo] = RecInt();
        gHORWinCupRace[lHORNo] = RecStr();
        gHORStatus[lHORNo] = RecInt();
        gHORAgeTrain[lHORNo] = RecInt();
        gHORINT[lHORNo] = RecInt();
        gHORFirst[lHORNo] = RecInt();
        gHORSecond[lHORNo] = RecInt();
        gHORThird[lHORNo] = RecInt();
        gHORFourth[lHORNo] = RecInt();
        gHORLost[lHORNo] = RecInt();
        gHORRunDerby[lHORNo] = RecInt();
        gHORisRacing[lHORNo] = RecInt();
        gHORID[lHORNo] = RecInt();
        gHORBornDate[lHORNo] = RecStr();
        gHORHorseChampStr1[lHORNo] = RecStr();
        gHORHorseChampStr2[lHORNo] = RecStr();
        gHORHorseChampStr3[lHORNo] = RecStr();
        gHORHorseChampStr4[lHORNo] = RecStr();
        gHORHorseChampJStr1[lHORNo] = RecStr();
        gHORHorseChampJStr2[lHORNo] = RecStr();
        gHORHorseChampJStr3[lHORNo] = RecStr();
        gHORHorseChampJStr4[lHORNo] = RecStr();
        gHORHorseChampType[lHORNo] = RecInt();
        gHORHorseChampRndNo[lHORNo] = RecStr();
        gHORFoot[lHORNo] = RecInt();
        gHORWHSNo[lHORNo] = RecInt();
        gHORBuyTrainRndNo[lHORNo] = RecStr();
        gHORBuyExtendRndNo[lHORNo] = RecStr();
        gHORBuyExtendReady[lHORNo] = RecInt();
        gHORBuyFireRndNo[lHORNo] = RecStr();
        gHORBuyFireOK[lHORNo] = RecStr();
        gHORBuyFireSecrityCode[lHORNo] = RecStr();
    }

    public static void getHorseInfo(int lHORNo)
    {
        string lCheckStr = string.Empty;
        if (gSaveHorseKey[lHORNo] == string.Empty) return;
        lCheckStr = LoadPref("HOR" + gSaveHorseKey[lHORNo]);
        if (lCheckStr == string.Empty) return;
        if (HorseCheckSum(lCheckStr) != gSecHorseCheckSum[lHORNo])
        {
            Debug.Log("getHorseInfo: check sum of horse " + lHORNo + " does not match");
            return;
        }
        gHORCheckStr[lHORNo] = lCheckStr;
        getHorseFromCheckStr(lHORNo);
    }

    public static void ReEncodeData()
    {
        int i = 0;
        for (i = 1; i <= gUserNoofHorse; i++)
        {
            gSecHorseCheckSum[i] = HorseCheckSum(gHORCheckStr[i]);
        }
    }

    public static void SaveSecurityInfo()
    {
        int i = 0;
        RecNew();
        for (i = 1; i <= gNoofHorse; i++)
        {
            RecAdd(gSaveHorseKey[i]);
            RecAdd(gSecHorseCheckSum[i]);
        }
        PlayerPrefs.SetString("SecurityInfo", PubF.EncodeStr(lRecStr));
    }

    public static void getSecurityInfo()
    {
        int i = 0;
        string lStr = LoadPref("SecurityInfo");
        if (lStr == string.Empty) return;
        RecOpen(lStr);
        for (i = 1; i <= gNoofHorse; i++)
        {
            gSaveHorseKey[i] = RecStr();
            gSecHorseCheckSum[i] = RecLong();
        }
    }

    public static void SaveSystemInfo()
    {
        int i = 0;
        RecNew();
        RecAdd(gUserNoofHorse);
        RecAdd(gCurHORNo);
        RecAdd(PubF.gEventUpdateDate);
        RecAdd(gBlueFireDateTime);
        for (i = 1; i <= gNoofHorse; i++) RecAdd(gHORBuyFireReady[i]);
        RecAdd(gEventEvent.Length - 1);
        for (i = 1; i < gEventEvent.Length; i++)
        {
            RecAdd(gEventStartDate[i]);
            RecAdd(gEventEndDate[i]);
            RecAdd(gEventEvent[i]);
            RecAdd(PubF.DateToStr(gEventActualStartDate[i]));
            RecAdd(PubF.DateToStr(gEventActualEndDate[i]));
        }
        PlayerPrefs.SetString("SystemInfo", PubF.EncodeStr(lRecStr));
    }

    public static void getSystemInfo()
    {
        int i = 0;
        int lCount = 0;
        string lStr = LoadPref("SystemInfo");
        if (lStr == string.Empty) return;
        RecOpen(lStr);
        gUserNoofHorse = RecInt();
        gCurHORNo = RecInt();
        PubF.gEventUpdateDate = RecStr();
        gBlueFireDateTime = RecStr();
        for (i = 1; i <= gNoofHorse; i++) gHORBuyFireReady[i] = RecInt();
        lCount = RecInt();
        if (lCount < 0) lCount = 0;
        gEventEvent = new int[lCount + 1];
        gEventStartDate = NewStrArr(lCount + 1);
        gEventEndDate = NewStrArr(lCount + 1);
        gEventActualStartDate = new DateTime[lCount + 1];
        gEventActualEndDate = new DateTime[lCount + 1];
        for (i = 1; i <= lCount; i++)
        {
            gEventStartDate[i] = RecStr();
            gEventEndDate[i] = RecStr();
            gEventEvent[i] = RecInt();
            gEventActualStartDate[i] = PubF.StrToDate(RecStr());
            gEventActualEndDate[i] = PubF.StrToDate(RecStr());
        }
    }

    public static void SaveUserInfo()
    {
        RecNew();
        RecAdd(gCredits);
        RecAdd(gTempCredits);
        RecAdd(gCoin);
        RecAdd(gUserID);
        RecAdd(gUserName);
        RecAdd(gUserLoginID);
        RecAdd(gUserPWD);
        RecAdd(gUserFacebookID);
        RecAdd(gUserOldSave);
        RecAdd(gUserPayAmount);
        RecAdd(gRetireHorse);
        RecAdd(gUserRegInfoCoin);
        RecAdd(gUserRegFBCoin);
        RecAdd(gUserFirstReg);
        RecAdd(gUserFirstHorse);
        RecAdd(gPostFBGetCreditsTime);
        RecAdd(gPostFBGetCreditsTimeBK);
        RecAdd(gUserUSR_AdvToHorseDate);
        RecAdd(gOfferX3Time);
        RecAdd(gHorseGiftTime);
        RecAdd(gHorseGiftNo);
        RecAdd(gBlueFireNoofHorse);
        RecAdd(gPEV_PayHorse1);
        RecAdd(gPEV_PayHorse2);
        RecAdd(gPEV_BuyHorse1);
        RecAdd(gPEV_BuyHorse2);
        RecAdd(gPEV_BuyHorse3);
        RecAdd(gPEV_PayHorse_EndDate);
        RecAdd(gPEV_BuyHorse_EndDate);
        RecAdd(gUserCapStyle);
        RecAdd(gUserCapColour0);
        RecAdd(gUserCapColour1);
        RecAdd(gUserCapColour2);
        RecAdd(gUserBodyStyle);
        RecAdd(gUserBodyColour0);
        RecAdd(gUserBodyColour1);
        RecAdd(gUserBodyColour2);
        RecAdd(gUserSleeveStyle);
        RecAdd(gUserSleeveColour0);
        RecAdd(gUserSleeveColour1);
        RecAdd(gUserSleeveColour2);
        RecAdd(gUserRank);
        RecAdd(gUserJRank);
        RecAdd(gUserChampINT);
        RecAdd(gUserChampG1);
        RecAdd(gUserChampG2);
        RecAdd(gUserChampG3);
        RecAdd(gUserChampFirst);
        RecAdd(gUserChampSecond);
        RecAdd(gUserChampThird);
        RecAdd(gUserChampLost);
        RecAdd(gUserChampJINT);
        RecAdd(gUserChampJG1);
        RecAdd(gUserChampJG2);
        RecAdd(gUserChampJG3);
        RecAdd(gUserChampJFirst);
        RecAdd(gUserChampJSecond);
        RecAdd(gUserChampJThird);
        RecAdd(gUserChampJLost);
        RecAdd(gUserCupChampStartDate);
        RecAdd(gUserCupChampEndDate);
        RecAdd(gUserCupChampINT);
        RecAdd(gUserCupChampG1);
        RecAdd(gUserCupChampG2);
        RecAdd(gUserCupChampG3);
        RecAdd(gUserCupChampCurTotal);
        RecAdd(gUserCupChampStr);
        RecAdd(gUserCupChampJINT);
        RecAdd(gUserCupChampJG1);
        RecAdd(gUserCupChampJG2);
        RecAdd(gUserCupChampJG3);
        RecAdd(gUserCupChampCurJTotal);
        RecAdd(gUserCupChampJStr);
        PlayerPrefs.SetString("UserInfo", PubF.EncodeStr(lRecStr));
    }

    public static void getUserInfo()
    {
        string lStr = LoadPref("UserInfo");
        if (lStr == string.Empty) return;
        RecOpen(lStr);
        gCredits = RecLong();
        gTempCredits = RecLong();
        gCoin = RecLong();
        gUserID = RecLong();
        gUserName = RecStr();
        gUserLoginID = RecStr();
        gUserPWD = RecStr();
        gUserFacebookID = RecStr();
        gUserOldSave = RecStr();
        gUserPayAmount = RecNum();
        gRetireHorse = RecInt();
        gUserRegInfoCoin = RecInt();
        gUserRegFBCoin = RecInt();
        gUserFirstReg = RecInt();
        gUserFirstHorse = RecInt();
        gPostFBGetCreditsTime = RecInt();
        gPostFBGetCreditsTimeBK = RecInt();
        gUserUSR_AdvToHorseDate = RecStr();
        gOfferX3Time = RecStr();
        gHorseGiftTime = RecStr();
        gHorseGiftNo = RecInt();
        gBlueFireNoofHorse = RecInt();
        gPEV_PayHorse1 = RecInt();
        gPEV_PayHorse2 = RecInt();
        gPEV_BuyHorse1 = RecInt();
        gPEV_BuyHorse2 = RecInt();
        gPEV_BuyHorse3 = RecInt();
        gPEV_PayHorse_EndDate = RecStr();
        gPEV_BuyHorse_EndDate = RecStr();
        gUserCapStyle = RecInt();
        gUserCapColour0 = RecInt();
        gUserCapColour1 = RecInt();
        gUserCapColour2 = RecInt();
        gUserBodyStyle = RecInt();
        gUserBodyColour0 = RecInt();
        gUserBodyColour1 = RecInt();
        gUserBodyColour2 = RecInt();
        gUserSleeveStyle = RecInt();
        gUserSleeveColour0 = RecInt();
        gUserSleeveColour1 = RecInt();
        gUserSleeveColour2 = RecInt();
        gUserRank = RecLong();
        gUserJRank = RecLong();
        gUserChampINT = RecInt();
        gUserChampG1 = RecInt();
        gUserChampG2 = RecInt();
        gUserChampG3 = RecInt();
        gUserChampFirst = RecInt();
        gUserChampSecond = RecInt();
        gUserChampThird = RecInt();
        gUserChampLost = RecInt();
        gUserChampJINT = RecInt();
        gUserChampJG1 = RecInt();
        gUserChampJG2 = RecInt();
        gUserChampJG3 = RecInt();
        gUserChampJFirst = RecInt();
        gUserChampJSecond = RecInt();
        gUserChampJThird = RecInt();
        gUserChampJLost = RecInt();
        gUserCupChampStartDate = RecStr();
        gUserCupChampEndDate = RecStr();
        gUserCupChampINT = RecInt();
        gUserCupChampG1 = RecInt();
        gUserCupChampG2 = RecInt();
        gUserCupChampG3 = RecInt();
        gUserCupChampCurTotal = RecInt();
        gUserCupChampStr = RecStr();
        gUserCupChampJINT = RecInt();
        gUserCupChampJG1 = RecInt();
        gUserCupChampJG2 = RecInt();
        gUserCupChampJG3 = RecInt();
        gUserCupChampCurJTotal = RecInt();
        gUserCupChampJStr = RecStr();
        gUserPrepareShirt = true;
    }

    public static void getUserCredits()
    {
        string lStr = LoadPref("UserInfo");
        if (lStr == string.Empty) return;
        RecOpen(lStr);
        gCredits = RecLong();
        gTempCredits = RecLong();
        gCoin = RecLong();
    }

    public static void SaveSetting()
    {
        int i = 0;
        RecNew();
        RecAdd(PubF.gLang);
        RecAdd(gUserLOCID);
        RecAdd(SoundF.gSoundOpen);
        RecAdd(PubF.gControlMode);
        RecAdd(PubF.gDisplayLevel);
        for (i = 1; i < gSchID.Length; i++) RecAdd(gSchID[i]);
        PlayerPrefs.SetString("Setting", PubF.EncodeStr(lRecStr));
    }

    public static void getSetting()
    {
        int i = 0;
        string lStr = LoadPref("Setting");
        if (lStr == string.Empty) return;
        RecOpen(lStr);
        PubF.gLang = RecInt();
        gUserLOCID = RecInt();
        SoundF.gSoundOpen = RecInt();
        PubF.gControlMode = RecInt();
        PubF.gDisplayLevel = RecInt();
        for (i = 1; i < gSchID.Length; i++) gSchID[i] = RecInt();
    }

    public static void SaveUserRecordStr()
    {
        RecNew();
        RecAdd(gUserINT);
        RecAdd(gUserG1);
        RecAdd(gUserG2);
        RecAdd(gUserG3);
        RecAdd(gUserFirst);
        RecAdd(gUserSecond);
        RecAdd(gUserThird);
        RecAdd(gUserLost);
        RecAdd(gUserJINT);
        RecAdd(gUserJG1);
        RecAdd(gUserJG2);
        RecAdd(gUserJG3);
        RecAdd(gUserJFirst);
        RecAdd(gUserJSecond);
        RecAdd(gUserJThird);
        RecAdd(gUserJLost);
        PlayerPrefs.SetString("UserRecordStr", PubF.EncodeStr(lRecStr));
    }

    public static void getUserRecordStr()
    {
        string lStr = LoadPref("UserRecordStr");
        if (lStr == string.Empty) return;
        RecOpen(lStr);
        gUserINT = RecLong();
        gUserG1 = RecLong();
        gUserG2 = RecLong();
        gUserG3 = RecLong();
        gUserFirst = RecLong();
        gUserSecond = RecLong();
        gUserThird = RecLong();
        gUserLost = RecLong();
        gUserJINT = RecLong();
        gUserJG1 = RecLong();
        gUserJG2 = RecLong();
        gUserJG3 = RecLong();
        gUserJFirst = RecLong();
        gUserJSecond = RecLong();
        gUserJThird = RecLong();
        gUserJLost = RecLong();
    }

    public static void SaveUserRecord(int lRacNo, bool lDataSave)
    {
        RecNew();
        RecAdd(gUserRaceTime[lRacNo]);
        RecAdd(gUserJockeyID[lRacNo]);
        RecAdd(gUserHORID[lRacNo]);
        RecAdd(gUserRaceTimeUpdate[lRacNo]);
        PlayerPrefs.SetString("UserRecord" + lRacNo, PubF.EncodeStr(lRecStr));
        if (lDataSave) DataSave();
    }

    public static void getUserRecord(int lRacNo)
    {
        string lStr = LoadPref("UserRecord" + lRacNo);
        if (lStr == string.Empty) return;
        RecOpen(lStr);
        gUserRaceTime[lRacNo] = RecNum();
        gUserJockeyID[lRacNo] = RecInt();
        gUserHORID[lRacNo] = RecInt();
        gUserRaceTimeUpdate[lRacNo] = RecInt();
    }

    public static void SaveUserJRecord(int lRacNo, bool lDataSave)
    {
        RecNew();
        RecAdd(gUserJRaceTime[lRacNo]);
        RecAdd(gUserJJockeyID[lRacNo]);
        RecAdd(gUserJHORID[lRacNo]);
        RecAdd(gUserJRaceTimeUpdate[lRacNo]);
        PlayerPrefs.SetString("UserJRecord" + lRacNo, PubF.EncodeStr(lRecStr));
        if (lDataSave) DataSave();
    }

    public static void getUserJRecord(int lRacNo)
    {
        string lStr = LoadPref("UserJRecord" + lRacNo);
        if (lStr == string.Empty) return;
        RecOpen(lStr);
        gUserJRaceTime[lRacNo] = RecNum();
        gUserJJockeyID[lRacNo] = RecInt();
        gUserJHORID[lRacNo] = RecInt();
        gUserJRaceTimeUpdate[lRacNo] = RecInt();
    }
}
