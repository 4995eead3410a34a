/*
 * Draws the horse information screen with Unity's immediate-mode GUI, and holds and stores the
 * shared static state of the player and of up to 50 horses. Start loads every saved PlayerPrefs
 * record once per session, builds the button rectangles and loads the textures. Update adds the
 * frame time to RunV.gTimeElapsed in milliseconds and steps the in-app purchase states. OnGUI
 * draws the screen and runs any pending message-box choice, then reads input through MouseDown
 * (press highlights) and MouseUp (actions). Records are written with RecNew and RecAdd and read
 * back in the same field order through RecOpen and the Rec readers, which share one static cursor.
 * A changed horse must be saved with SaveHorseInfo, ReEncodeData and SaveSecurityInfo, in that
 * order, or the horse fails its checksum on the next load.
 */
using UnityEngine;
using System;

public partial class HorseInfoF : MonoBehaviour
{
    /// <summary>
    /// Draws the right-hand menu panel, then the badges and pulsing frames over its buttons,
    /// reading only static state. OnGUI calls it first, so the later draws land on top of it. The
    /// coordinates match the rectangles built in Init_Button, e.g. the race button at 741,16 and
    /// the train button at 741,202.
    /// </summary>
    public virtual void Draw_Main()
    {
        int upgradeCount = 0;
        PubF.DrawSimpleTexture(TexHI_bg02, 739, 0);
        // The question button is drawn only when PubF.gStopIOSBabi is 0. MouseDown, MouseUp and
        // Draw_ButtonShrink test the same value, so the button is hidden, unpressable and unlit
        // together.
        if (PubF.gStopIOSBabi == 0)
        {
            PubF.DrawSimpleTexture(TexSI_btn_QUESTION, 860, 273);
        }
        DrawLogoBar();
        // While the current horse is training, or there is no horse, dark copies cover race,
        // detail, train, item and retire. Purchase, at y 387, stays lit. Input uses isHorseReady
        // for the same rule.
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
            // For an idle horse the pulsing frame marks the race button (y 9) when trainer status
            // is 0, or the train button (y 195) when it is 1. Any other status draws no frame, and
            // a horse in training gets none.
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
                // This is the same special feed that getTrainList puts into the first free row of
                // the special tab.
                PubF.DrawSimpleTexture(TexHI_number_tag[1], 728, 189);
            }
            // Example: HA 2 under ALevel 3 and HC 1 under CLevel 2, with B and D even, give a
            // count of 2. The same four pairs appear as 'level / max' in Draw_EquipPanel.
            upgradeCount = 0;
            // Count items whose level is above the horse's current level
            if (gHORHA[gCurHORNo] < gHORItemALevel[gCurHORNo])
            {
                upgradeCount++;
            }
            if (gHORHB[gCurHORNo] < gHORItemBLevel[gCurHORNo])
            {
                upgradeCount++;
            }
            if (gHORHC[gCurHORNo] < gHORItemCLevel[gCurHORNo])
            {
                upgradeCount++;
            }
            if (gHORHD[gCurHORNo] < gHORItemDLevel[gCurHORNo])
            {
                upgradeCount++;
            }
            // Four checks can only give 0 to 4. The test above 0 keeps slot 0 out, which
            // LoadPrivateTexture never loads, so the badge indexes slots 1 to 4.
            if( upgradeCount > 0 && upgradeCount <= 4 )
            {
                if (gHORCurTrain[gCurHORNo] == 0)
                {
                    // The item button pulses only for an idle horse. While the horse is training
                    // the button stays dark and only the number badge shows.
                    PubF.DrawTextureShrink(TexHI_btn_selecting_light, RunV.gTimeElapsed, 734, 287, 1, 4);
                }
                PubF.DrawSimpleTexture(TexHI_number_tag[upgradeCount], 728, 281);
            }
        }
        // The ADV button at y 381 pulses when CheckEvent(3) holds, when gUserUSR_AdvToHorseDate is
        // before the local time now, or when that date string is empty. Both date tests go through
        // PubF.StrToDate on every GUI call.
        if (CheckEvent(3) || PubF.StrToDate(gUserUSR_AdvToHorseDate) < System.DateTime.Now || gUserUSR_AdvToHorseDate == string.Empty)// ADV Button
        {
            PubF.DrawTextureShrink(TexHI_btn_selecting_light, RunV.gTimeElapsed, 734, 381, 2, 7);
            // Badge 2 shows when the event and the date condition both hold, otherwise badge 1.
            // The badge counts how many of the two reasons apply.
            if (CheckEvent(3) && (PubF.StrToDate(gUserUSR_AdvToHorseDate) < System.DateTime.Now || gUserUSR_AdvToHorseDate == string.Empty))// ADV Button
            {
                PubF.DrawSimpleTexture(TexHI_number_tag[2], 728, 375);
            }
            else
            {
                PubF.DrawSimpleTexture(TexHI_number_tag[1], 728, 375);
            }
        }
        // The badge at 858,8 on the top right button counts the registration rewards still held.
        // Both gUserRegInfoCoin and gUserRegFBCoin above zero give 2, either one gives 1, and
        // neither draws nothing.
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
        // The second right-hand button uses the same counting rule. An offer time still in the
        // future and a gUserFirstReg above zero each add one.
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
        // A gift pending until gHorseGiftTime, with gHorseGiftNo above zero, pulses a notice frame
        // at 855,70. No number badge is drawn for it.
        if (PubF.StrToDate(gHorseGiftTime) > System.DateTime.Now && gHorseGiftNo > 0)
        {
            PubF.DrawTextureShrink(TexHI_btn_NOTICE_frame_light, RunV.gTimeElapsed, 855, 70, 2, 8);
        }
        // The two dates differ until ButInfo copies the new one over and saves SystemInfo, which
        // is the record that holds gEventUpdateDate.
        if (PubF.gEventUpdateDate != PubF.gNewEventUpdateDate)
        {
            PubF.DrawTextureShrink(TexHI_btn_NOTICE_frame_light, RunV.gTimeElapsed, 855, 202, 2, 6);
            PubF.DrawSimpleTexture(TexHI_number_tag[1], 858, 206);
        }
        // While gUserFirstHorse is 0 (it is saved and loaded with UserInfo), the first-time
        // purchase banner and its yellow text show at 530,520.
        if (gUserFirstHorse == 0)
        {
            PubF.DrawSimpleTexture(TexMA_top_bar_first_time_purchase, 530, 520);
            PubF.DrawText(TxtF.TXT_FirstHorse, 610, 515, 110, 51, TxtF.gFont_08_08, Color.yellow, PubF.gDefaultColor, 4);

        }
    }
    /// <summary>
    /// The refresh button exists only while gRefreshButton is set. MouseDown and MouseUp test the
    /// same flag, and a press starts the same 'U01' connection that Start starts on first load.
    /// </summary>
    public virtual void Draw_Button()
    {
        if (gRefreshButton)
        {
            PubF.DrawSimpleTexture(TexHI_diamond_refresh_bth, 859, 425);
            PubF.DrawTextureShrink(TexHI_diamond_refresh_frame, RunV.gTimeElapsed, 856, 421, 2, 5);
        }
    }
    /// <summary>
    /// Draws the pressed-button highlights. MouseDown sets a timer to 100 for each button under the
    /// held pointer. Here each positive timer draws its light texture and loses RunV.gTimeElapsed
    /// milliseconds, so a light stays on while the button is held and for about 100 ms after
    /// release. OnGUI calls this last among the screen draws so the lights cover the buttons.
    /// </summary>
    public virtual void Draw_ButtonShrink()
    {
        int i = 0;
        // A timer can end below zero after its last decrement. The '!(x <= 0)' test treats any
        // value that is not positive as off, so timers never need resetting.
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
        // Same gStopIOSBabi rule as the question button in Draw_Main.
        if (PubF.gStopIOSBabi == 0)
        {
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
        // Train rows 1 to 6 sit 73 apart from y 135, matching ButTrainItem and Draw_TrainPanel.
        // For example, row 3 is at 135 + 2 * 73 = 281. Slot 0 of lSHKTrainItem is never used.
        for (i = 1; i < lSHKTrainItem.Length; i++)
        {
            if (!(lSHKTrainItem[i] <= 0))
            {
                PubF.DrawSimpleTexture(TexTR_train_button_light, 16, 135 + (i - 1) * 73);
                lSHKTrainItem[i] -= RunV.gTimeElapsed;
            }
        }
        // The four equipment rows use fixed tops 84, 203, 321 and 440, the same as ButEquipItem
        // and Draw_EquipPanel.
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
        // The yes and no lights follow whichever paid table is open: gPaidTrainScreen 1, 2 or 3
        // puts them at y 373, 294 or 310, matching ButPaidYes and ButPaidNo. With any other value
        // nothing is drawn, but the timer still runs down.
        if (!(lSHKPaidYes <= 0))
        {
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

    /// <summary>
    /// The highest horse number. Every per-horse array has gNoofHorse + 1 = 51 slots, so horses are
    /// numbered 1 to 50 and slot 0 stays unused.
    /// </summary>
    public const int gNoofHorse = 50;
    /// <summary>
    /// Length of each race record array. Start loads slots 1 to 99 only, from UserRecord1 to
    /// UserRecord99 and from UserJRecord1 to UserJRecord99.
    /// </summary>
    public const int gNoofRaceRecord = 100;

    /// <summary>
    /// Balances shown by Draw_Credits. They are the first three fields of UserInfo, which lets
    /// getUserCredits reload just these.
    /// </summary>
    [NonSerialized] public static long gCredits;
    [NonSerialized] public static long gTempCredits;
    [NonSerialized] public static long gCoin;
    /// <summary>
    /// Number of the horse on screen: 1 to gUserNoofHorse, or 0 when there is none. Start corrects
    /// an out-of-range saved value through ChangeCurHORNo, and the draw code indexes every
    /// per-horse array with it.
    /// </summary>
    [NonSerialized] public static int gCurHORNo;
    /// <summary>
    /// Horses occupy slots 1 to this count. The count is stored in SystemInfo, which is why Start
    /// reads SystemInfo before it loads the horses.
    /// </summary>
    [NonSerialized] public static int gUserNoofHorse;
    [NonSerialized] public static int gRetireHorse;
    /// <summary>
    /// Horse number in the first list row. CalHorseListStartNo and the page buttons here keep it at
    /// 1 plus a multiple of HorseListRows, e.g. 1, 11 or 21.
    /// </summary>
    [NonSerialized] public static int gListStartNo = 1;
    [NonSerialized] public static bool gRefreshButton;
    /// <summary>
    /// When set, OnGUI calls LinkToStore once the message box has closed, then clears the flag.
    /// </summary>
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
    /// <summary>
    /// These date strings are read through PubF.StrToDate in Draw_Main and compared with
    /// DateTime.Now. An empty ADV date counts as due.
    /// </summary>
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

    /// <summary>
    /// Race slots, each saved as its own record under 'UserRecord' plus the slot number. The J
    /// arrays do the same under 'UserJRecord'.
    /// </summary>
    [NonSerialized] public static double[] gUserRaceTime = new double[gNoofRaceRecord];
    [NonSerialized] public static int[] gUserJockeyID = new int[gNoofRaceRecord];
    [NonSerialized] public static int[] gUserHORID = new int[gNoofRaceRecord];
    [NonSerialized] public static int[] gUserRaceTimeUpdate = new int[gNoofRaceRecord];
    [NonSerialized] public static double[] gUserJRaceTime = new double[gNoofRaceRecord];
    [NonSerialized] public static int[] gUserJJockeyID = new int[gNoofRaceRecord];
    [NonSerialized] public static int[] gUserJHORID = new int[gNoofRaceRecord];
    [NonSerialized] public static int[] gUserJRaceTimeUpdate = new int[gNoofRaceRecord];

    /// <summary>
    /// The event tables use slots 1 to Length - 1. getSystemInfo replaces all five arrays with new
    /// ones sized from the saved count, so their lengths stay equal.
    /// </summary>
    [NonSerialized] public static string[] gEventStartDate = NewStrArr(1);
    [NonSerialized] public static string[] gEventEndDate = NewStrArr(1);
    [NonSerialized] public static int[] gEventEvent = new int[1];
    [NonSerialized] public static DateTime[] gEventActualStartDate = new DateTime[1];
    [NonSerialized] public static DateTime[] gEventActualEndDate = new DateTime[1];
    /// <summary>
    /// Slots 1 to 5 are saved and loaded, in that order, in the Setting record.
    /// </summary>
    [NonSerialized] public static int[] gSchID = new int[6];

    /// <summary>
    /// Random suffix of each horse's PlayerPrefs key, 'HOR' + key. SaveHorseInfo makes it with
    /// PubF.RndStrNo on the first save, and it is stored with the checksums in SecurityInfo. An
    /// empty key means the horse has never been saved.
    /// </summary>
    [NonSerialized] public static string[] gSaveHorseKey = NewStrArr(gNoofHorse + 1);
    /// <summary>
    /// Expected HorseCheckSum of each stored horse record. ReEncodeData sets it, SecurityInfo
    /// stores it, and getHorseInfo loads a record only when the two sums agree.
    /// </summary>
    [NonSerialized] public static long[] gSecHorseCheckSum = new long[gNoofHorse + 1];
    /// <summary>
    /// The encoded text of each horse record, exactly as written to PlayerPrefs. The checksum is
    /// taken over this text, not over the decoded fields.
    /// </summary>
    [NonSerialized] public static string[] gHORCheckStr = NewStrArr(gNoofHorse + 1);

    /// <summary>
    /// Per-horse fields for slots 1 to 50. SaveHorseInfo writes them in one fixed order, and
    /// getHorseFromCheckStr reads them back in that same order.
    /// </summary>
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
    /// <summary>
    /// 0 for an idle horse, otherwise the number of the training in progress, as named by
    /// getTrainName. A non-zero value makes isHorseReady false, which darkens the horse buttons and
    /// blocks the horse panels.
    /// </summary>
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

    /// <summary>
    /// Chooses which menu button pulses in Draw_Main: 0 the race button, 1 the train button.
    /// </summary>
    [NonSerialized] public static int gTrainerStatus;
    /// <summary>
    /// Three trainer text lines. Draw_Stable shows slots 0 and 1 under an idle horse.
    /// </summary>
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
    /// <summary>
    /// Which paid offer the button under the horse shows: 1 fast train, 2 extend life, 3 blue fire,
    /// or 0 for none. Pressing the button copies the value into gPaidTrainScreen, which opens that
    /// offer's table.
    /// </summary>
    [NonSerialized] public static int gPaidTrainButton;
    [NonSerialized] public static int gPaidTrainScreen;

    /// <summary>
    /// Static textures filled by the instance method LoadPrivateTexture. They stay null until a
    /// HorseInfoF has run Start.
    /// </summary>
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
    /// <summary>
    /// Number badges. Slots 1 to 4 are loaded and slot 0 stays null.
    /// </summary>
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
    /// <summary>
    /// Slot 0 of these arrays is unused. LoadPrivateTexture fills slots 1 to Length - 1.
    /// </summary>
    public Texture[] TexIR_HPHorseBody = new Texture[14];
    public Texture[] TexIR_HorseHair = new Texture[7];
    public Texture2D[] TexHorseBody = new Texture2D[14];
    public Texture2D[] TexHorseHair = new Texture2D[7];
    public Texture2D[] TexHorseObj = new Texture2D[10];
    public Texture2D TexHorseCloth;
    /// <summary>
    /// Not sized here. LoadPrivateTexture loops over its Length starting at slot 0, so an array
    /// must already be assigned when Start runs.
    /// </summary>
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
    /// <summary>
    /// Region names in slots 1 to 24. lStartFlagNo, from 0 to 23, selects slot lStartFlagNo + 1 on
    /// the region screen.
    /// </summary>
    public string[] lFlagName = new string[25];
    public int lStartFlagNo;

    /// <summary>
    /// Highlight timers in milliseconds. MouseDown sets one to 100 while its button is pressed, and
    /// Draw_ButtonShrink counts it down.
    /// </summary>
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
    /// <summary>
    /// Slots 1 to 6 match the ButTrainItem rows, and lSHKEquipItem slots 1 to 4 match ButEquipItem.
    /// </summary>
    public float[] lSHKTrainItem = new float[7];
    public float[] lSHKEquipItem = new float[5];
    public float lSHKPaidSpec;
    public float lSHKPaidYes;
    public float lSHKPaidNo;

    /// <summary>
    /// Shared record cursor. RecOpen fills lRecArr and zeroes lRecPos, each Rec reader takes the
    /// next field, and RecAdd appends to lRecStr. All three are static, so one record must be fully
    /// written or read before another is started.
    /// </summary>
    private static UnityScript.Lang.Array lRecArr = new UnityScript.Lang.Array();
    private static int lRecPos;
    private static string lRecStr = string.Empty;

    /// <summary>
    /// Fills every slot with string.Empty instead of null, so the '== string.Empty' checks and
    /// RecAdd work on any slot, even one that was never loaded.
    /// </summary>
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

    /// <summary>
    /// Appends one field followed by PubF.gSep, so a record ends with a separator. Strings go
    /// through PubF.EncodeStr first, while numbers are written with PubF.CStr only. RecStr reads
    /// strings back with the last ArrayStr argument set to true.
    /// </summary>
    private static void RecAdd(object lValue)
    {
        if (lValue is string) lValue = PubF.EncodeStr((string)lValue);
        lRecStr = lRecStr + PubF.CStr(lValue) + PubF.gSep;
    }

    /// <summary>
    /// Decodes the whole stored record with PubF.DecodeStr, splits it on PubF.gSep and rewinds to
    /// field 0. The reads that follow must match the order of the RecAdd calls that wrote the
    /// record.
    /// </summary>
    private static void RecOpen(string lEncoded)
    {
        lRecArr = PubF.getData2(PubF.DecodeStr(lEncoded), PubF.gSep);
        lRecPos = 0;
    }

    /// <summary>
    /// Each reader returns field lRecPos and then advances it, so one call consumes exactly one
    /// field, whatever its type.
    /// </summary>
    private static string RecStr()
    {
        return PubF.ArrayStr(lRecArr, lRecPos++, true);
    }

    private static double RecNum()
    {
        return PubF.ArrayNum(lRecArr, lRecPos++);
    }

    /// <summary>
    /// The cast drops any fraction toward zero, e.g. 3.9 becomes 3. Fields written from ints come
    /// back whole.
    /// </summary>
    private static int RecInt()
    {
        return (int)RecNum();
    }

    private static long RecLong()
    {
        return (long)RecNum();
    }

    /// <summary>
    /// A missing key gives string.Empty. Each get method stops on that value and leaves its fields
    /// as they were.
    /// </summary>
    private static string LoadPref(string lKey)
    {
        return PlayerPrefs.GetString(lKey, string.Empty);
    }

    /// <summary>
    /// A rolling sum over the stored record text. Each step multiplies the sum by 31, adds the
    /// character code times its 1-based position, and takes the result modulo 2147483647. The
    /// result is therefore 0 to 2147483646, and an empty string gives 0. For 'AB' (codes 65 and
    /// 66): 65, then 65 * 31 + 66 * 2 = 2147.
    /// </summary>
    public static long HorseCheckSum(string lCheckStr)
    {
        long lSum = 0;
        int i = 0;
        for (i = 0; i < lCheckStr.Length; i++)
        {
            // The sum before each step is below 2147483647, so sum * 31 plus the new term stays
            // well inside the range of long.
            lSum = (lSum * 31 + (long)lCheckStr[i] * (i + 1)) % 2147483647;
        }
        return lSum;
    }

    /// <summary>
    /// Writes one horse's fields as a record under 'HOR' + its key. It does not touch
    /// gSecHorseCheckSum or SecurityInfo, so callers follow it with ReEncodeData and
    /// SaveSecurityInfo, as ChooseTraining and InputHorseNameProcess do. Without those two calls,
    /// the next getHorseInfo finds a different sum and skips the horse.
    /// </summary>
    public static void SaveHorseInfo(int lHORNo)
    {
        // A key is made only on the first save and reused afterwards, so each horse keeps a single
        // PlayerPrefs entry. A new key is not kept across restarts until SaveSecurityInfo stores
        // it.
        if (gSaveHorseKey[lHORNo] == string.Empty) gSaveHorseKey[lHORNo] = PubF.RndStrNo();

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

        // The record is stored encoded, and gHORCheckStr keeps that same encoded text, which is
        // the text HorseCheckSum runs over.
        gHORCheckStr[lHORNo] = PubF.EncodeStr(lRecStr);
        PlayerPrefs.SetString("HOR" + gSaveHorseKey[lHORNo], gHORCheckStr[lHORNo]);
    }

    /// <summary>
    /// Refills one horse's fields from its gHORCheckStr, in SaveHorseInfo's order. With no stored
    /// text it returns and leaves the fields unchanged. InputHorseNameProcess uses it to reset the
    /// fields to the last saved state before saving a new name.
    /// </summary>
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

    /// <summary>
    /// Loads one horse from PlayerPrefs. getSecurityInfo must have run first, since the key and the
    /// expected sum come from it. A missing key, a missing entry or a different sum leaves the
    /// horse's fields as they were; a different sum also writes a log line.
    /// </summary>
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

    /// <summary>
    /// Recomputes the expected sums of horses 1 to gUserNoofHorse from their current gHORCheckStr;
    /// slots above the count keep their old sums. It only changes memory, so SaveSecurityInfo must
    /// follow to keep the new sums.
    /// </summary>
    public static void ReEncodeData()
    {
        int i = 0;
        for (i = 1; i <= gUserNoofHorse; i++)
        {
            gSecHorseCheckSum[i] = HorseCheckSum(gHORCheckStr[i]);
        }
    }

    /// <summary>
    /// Writes the key and the sum of all 50 slots, used or not, as 100 fields in slot order.
    /// getSecurityInfo reads the same 100 fields.
    /// </summary>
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

    /// <summary>
    /// Restores keys and sums for all 50 slots. Without a saved record they keep their empty
    /// defaults, and getHorseInfo then skips every horse.
    /// </summary>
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

    /// <summary>
    /// Writes the horse count, the current horse, the last seen event date, the blue fire date and
    /// 50 buy-fire flags, then the event count and five fields for each event.
    /// </summary>
    public static void SaveSystemInfo()
    {
        int i = 0;
        RecNew();
        RecAdd(gUserNoofHorse);
        RecAdd(gCurHORNo);
        RecAdd(PubF.gEventUpdateDate);
        RecAdd(gBlueFireDateTime);
        for (i = 1; i <= gNoofHorse; i++) RecAdd(gHORBuyFireReady[i]);
        // Slot 0 of the event arrays is unused, so the count written is Length - 1. For example, a
        // length of 4 writes 3 and then events 1 to 3.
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

    /// <summary>
    /// Reads SystemInfo in the order SaveSystemInfo wrote it. It sets gUserNoofHorse, which Start's
    /// horse loop depends on.
    /// </summary>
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
        // The event arrays are replaced with new ones of lCount + 1 slots before filling, so a
        // count of 0 leaves one empty slot in each.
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

    /// <summary>
    /// The first three fields must stay gCredits, gTempCredits and gCoin, in that order, because
    /// getUserCredits reads only those three from the same entry.
    /// </summary>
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

    /// <summary>
    /// Reads UserInfo in SaveUserInfo's field order. A field added to one of the two methods must
    /// be added at the same place in the other.
    /// </summary>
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

    /// <summary>
    /// Reloads only the three balance fields and leaves every other user field as it is in memory.
    /// </summary>
    public static void getUserCredits()
    {
        string lStr = LoadPref("UserInfo");
        if (lStr == string.Empty) return;
        RecOpen(lStr);
        gCredits = RecLong();
        gTempCredits = RecLong();
        gCoin = RecLong();
    }

    /// <summary>
    /// Writes the language, region, sound, control mode, display level and gSchID slots 1 to 5.
    /// MouseUp calls it after the SD or HD choice, and ConfirmFlag after the region choice.
    /// </summary>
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

    /// <summary>
    /// Start reads this record first, so ChangeLang runs with the saved PubF.gLang.
    /// </summary>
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

    /// <summary>
    /// The trainer totals, then the J totals: 16 longs in the order getUserRecordStr reads them.
    /// </summary>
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

    /// <summary>
    /// Also reloaded each time the user record panel opens, so Draw_UserRecord shows the saved
    /// totals.
    /// </summary>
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

    /// <summary>
    /// Saves one race slot under 'UserRecord' + lRacNo, e.g. slot 7 under 'UserRecord7'. With
    /// lDataSave false, the DataSave call is left to the caller.
    /// </summary>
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

    /// <summary>
    /// A slot with no saved entry keeps the values it already has.
    /// </summary>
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

    /// <summary>
    /// Same as SaveUserRecord, but for the J arrays under 'UserJRecord' + lRacNo.
    /// </summary>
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

	/// <summary>
	/// True only on the GUI call in which the mouse button was released; MouseUp acts on nothing
	/// else.
	/// </summary>
	public	bool	lButtonUp;
	/// <summary>
	/// Pointer position in GUI coordinates. -100,-100 puts it off every button while nothing is
	/// pressed.
	/// </summary>
	public	Vector2	lPressPos=new Vector2();
	public	bool	isPress;
	/// <summary>
	/// Milliseconds left before input is read. It is 500 at start and again after the name keyboard
	/// closes, and OnGUI counts it down while no box or bar is up.
	/// </summary>
	public	float	lPressHold=500;

	/// <summary>
	/// Hit areas in screen coordinates. Init_Button builds them with PubF.ALeft, ATop, AWidth and
	/// AHeight from the same layout numbers the draw code uses.
	/// </summary>
	public	Rect	ButUserRecord=new Rect();
	public	Rect	ButShop=new Rect();
	public	Rect	ButSetup=new Rect();
	public	Rect	ButInfo=new Rect();
	public	Rect	ButQuestion=new Rect();
	public	Rect	ButRefresh=new Rect();
	public	Rect	ButRace=new Rect();
	public	Rect	ButHorseDetail=new Rect();
	public	Rect	ButTrain=new Rect();
	public	Rect	ButItem=new Rect();
	public	Rect	ButPurchase=new Rect();
	public	Rect	ButRetire=new Rect();
	public	Rect	ButChangeName=new Rect();
	public	Rect	ButHorsePrev=new Rect();
	public	Rect	ButHorseNext=new Rect();
	public	Rect	ButHorseList=new Rect();
	public	Rect	ButHorsePageUp=new Rect();
	public	Rect	ButHorsePageDown=new Rect();
	public	Rect	ButHorseMoveUp=new Rect();
	public	Rect	ButHorseMoveDown=new Rect();
	/// <summary>
	/// Ten list rows in slots 1 to 10, matching HorseListRows; slot 0 is unused.
	/// </summary>
	public	Rect[]	ButHorseListRow=new Rect[11];
	public	Rect	ButTrainNormal=new Rect();
	public	Rect	ButTrainSpecial=new Rect();
	public	Rect[]	ButTrainItem=new Rect[7];
	public	Rect[]	ButEquipItem=new Rect[5];
	public	Rect	ButPaidSpec=new Rect();
	/// <summary>
	/// Indexed by gPaidTrainScreen 1 to 3; slot 0 is left empty.
	/// </summary>
	public	Rect[]	ButPaidYes=new Rect[4];
	public	Rect[]	ButPaidNo=new Rect[4];
	public	Rect	ButFlagLeft=new Rect();
	public	Rect	ButFlagRight=new Rect();
	public	Rect	ButFlagConfirm=new Rect();
	public	Rect	ButSetupSD=new Rect();
	public	Rect	ButSetupHD=new Rect();
	public	Rect	ButRLSelectJockey=new Rect();
	public	Rect	ButRLSelectAI=new Rect();
	public	float	lSHKRLSelectJockey;
	public	float	lSHKRLSelectAI;
	public	bool	lSelectJockey;

	/// <summary>
	/// Rows of the horse list on one page; page up and down move gListStartNo by this many.
	/// </summary>
	public	const	int	HorseListRows=10;

	/// <summary>
	/// Training numbers shown in the Train panel rows, one list for each tab; 0 leaves the row empty.
	/// </summary>
	public	int[]	lTrainNormalList=new int[] {0,1,6,4,7,8,9};
	/// <summary>
	/// The special tab has three fixed trainings and free rows (0), which getTrainList may fill
	/// with the horse's special feed.
	/// </summary>
	public	int[]	lTrainSpecialList=new int[] {0,10,11,12,0,0,0};
	/// <summary>
	/// 0 shows lTrainNormalList and 1 the special list. Opening the train panel resets it to 0.
	/// </summary>
	public	int		lTrainTab;

	/// <summary>
	/// Seconds each training takes, by training number: a feed (1 to 6, 13, 18) 30, a training (7 to 12) 60.
	/// </summary>
	public	int[]	lTrainSecond=new int[] {0,30,30,30,30,30,30,60,60,60,60,60,60,30,30,30,30,30,30};

	/// <summary>
	/// CloseAllPanels clears the user record and setup flags along with the three horse panels. The
	/// horse list is toggled on its own.
	/// </summary>
	public	bool	lShowHorseList;
	public	bool	lShowUserRecord;
	public	bool	lShowSetup;
	/// <summary>
	/// While true, OnGUI polls the on-screen keyboard and reads no buttons.
	/// </summary>
	public	bool	lShowKeyboard;
	public	TouchScreenKeyboard	lKeyboard;
	public	string	InputHorseName=string.Empty;
	/// <summary>
	/// Pending message-box choices. OnGUI acts on each one once the box has closed.
	/// </summary>
	public	bool	lSelectRetire;
	public	bool	lSelectFlag;

	/// <summary>
	/// On the first entry of a session, loads every saved record in dependency order before the
	/// scene parts are prepared; later entries reuse the static values. It then closes the panels
	/// and the paid table and puts gCurHORNo in range, before the trainer message, cup list and
	/// list page are derived from it.
	/// </summary>
	public virtual void Start()
	{
		// ChangeHorseAction plays the horse sounds on channel 1.
		SoundF.Prepare_AudioChannel(2);
		SoundF.Prepare_PubSound();
		Init_Button();
		Prepare_TrainingHorse();
		LoadPrivateTexture();
		// Order matters here. Setting comes before ChangeLang. SecurityInfo comes before the
		// horses, for their keys and sums. SystemInfo comes before the horse loop, for
		// gUserNoofHorse.
		if(LogoScrF.gHorseInfoFirstLoad==true)
		{
			getSetting();
			ChangeLang();
			getSecurityInfo();
			getSystemInfo();
			getUserInfo();
			getUserRecordStr();
			// Race slots 1 to 99 of both record sets; slot 0 is not loaded.
			for(int li=1;li<gNoofRaceRecord;li++)
			{
				getUserRecord(li);
				getUserJRecord(li);
			}
			for(int li=1;li<=gUserNoofHorse;li++) getHorseInfo(li);
			// With no region chosen yet, InitFlag prepares the region screen.
			if(gUserLOCID==0) InitFlag();
		}
		RosterPageF.gLoadingDBak=true;

		Prepare_Building();
		Prepare_Track();
		Prepare_RestBG();
		Prepare_Stable();
		Prepare_StableHorse();

		gHorseDetailClose=true;
		gHorseTrainClose=true;
		gHorseEquipClose=true;
		gPaidTrainScreen=0;
		// A saved current horse outside 1 to gUserNoofHorse, e.g. 7 with 5 horses, becomes horse
		// 1; with no horses it becomes 0.
		if(gUserNoofHorse>0 && (gCurHORNo<1 || gCurHORNo>gUserNoofHorse)) ChangeCurHORNo(1);
		else if(gUserNoofHorse<=0) ChangeCurHORNo(0);
		getTrainerMsg();
		getWinCupList();
		CalHorseListStartNo();
		gHorseChamp=CheckHorseChamp(gCurHORNo);
		ChangePaidTrainButton();
		gHorseAnimationStop=true;
		MsgBoxF.gShowLoadingBar=false;

		// Only the first entry starts the 'U01' connection, after the local data is in place.
		// Clearing the flag makes later entries skip both the load and the connection.
		if(LogoScrF.gHorseInfoFirstLoad==true)
		{
			LogoScrF.gHorseInfoFirstLoad=false;
			DataProcF.gShowConnectBar=true;
			DataProcF.gConnectBarInterval=0;
			DataProcF.gConnectType="U01";
		}
	}

	/// <summary>
	/// Resets input and builds every button rectangle. The rectangles are computed once here, so
	/// the hit areas keep whatever PubF's conversions returned at Start.
	/// </summary>
	public virtual void Init_Button()
	{
		int li;
		// Clears held input and PubF's last-button memory, so a touch left over from the previous
		// screen does not count as a press here.
		Input.ResetInputAxes();
		// Only one touch is tracked, which keeps the single-pointer logic of MouseDown and MouseUp
		// valid.
		Input.multiTouchEnabled	= false;
		PubF.gButLastStr	= "";
		PubF.gButInterval	= 0;

		// The right column runs 66 apart from y 13: user record, shop, setup, info, question. The
		// menu column below runs about 93 apart from y 16, in the same order as Draw_Stable's
		// labels.
		ButUserRecord	= new Rect(PubF.ALeft(866), PubF.ATop(13), PubF.AWidth(90), PubF.AHeight(54));
		ButShop			= new Rect(PubF.ALeft(866), PubF.ATop(79), PubF.AWidth(90), PubF.AHeight(54));
		ButSetup		= new Rect(PubF.ALeft(866), PubF.ATop(145), PubF.AWidth(90), PubF.AHeight(54));
		ButInfo			= new Rect(PubF.ALeft(866), PubF.ATop(211), PubF.AWidth(90), PubF.AHeight(54));
		ButQuestion		= new Rect(PubF.ALeft(866), PubF.ATop(277), PubF.AWidth(90), PubF.AHeight(54));
		ButRefresh		= new Rect(PubF.ALeft(859), PubF.ATop(425), PubF.AWidth(95), PubF.AHeight(90));

		ButRace			= new Rect(PubF.ALeft(741), PubF.ATop(16), PubF.AWidth(113), PubF.AHeight(90));
		ButHorseDetail	= new Rect(PubF.ALeft(741), PubF.ATop(109), PubF.AWidth(113), PubF.AHeight(90));
		ButTrain		= new Rect(PubF.ALeft(741), PubF.ATop(202), PubF.AWidth(113), PubF.AHeight(90));
		ButItem			= new Rect(PubF.ALeft(741), PubF.ATop(294), PubF.AWidth(113), PubF.AHeight(90));
		ButPurchase		= new Rect(PubF.ALeft(741), PubF.ATop(387), PubF.AWidth(113), PubF.AHeight(90));
		ButRetire		= new Rect(PubF.ALeft(741), PubF.ATop(480), PubF.AWidth(113), PubF.AHeight(90));

		ButChangeName	= new Rect(PubF.ALeft(259), PubF.ATop(13), PubF.AWidth(125), PubF.AHeight(50));
		ButHorsePrev	= new Rect(PubF.ALeft(390), PubF.ATop(4), PubF.AWidth(60), PubF.AHeight(60));
		ButHorseNext	= new Rect(PubF.ALeft(604), PubF.ATop(4), PubF.AWidth(60), PubF.AHeight(60));
		ButHorseList	= new Rect(PubF.ALeft(455), PubF.ATop(10), PubF.AWidth(145), PubF.AHeight(54));

		// Row n starts at y 70 + (n - 1) * 38, e.g. row 10 at 412, the same as in Draw_HorseList.
		for(li=1;li<ButHorseListRow.Length;li++)
			ButHorseListRow[li] = new Rect(PubF.ALeft(375), PubF.ATop(70+(li-1)*38), PubF.AWidth(325), PubF.AHeight(36));
		ButHorsePageUp	= new Rect(PubF.ALeft(370), PubF.ATop(460), PubF.AWidth(85), PubF.AHeight(50));
		ButHorseMoveUp	= new Rect(PubF.ALeft(462), PubF.ATop(460), PubF.AWidth(75), PubF.AHeight(50));
		ButHorseMoveDown= new Rect(PubF.ALeft(540), PubF.ATop(460), PubF.AWidth(80), PubF.AHeight(50));
		ButHorsePageDown= new Rect(PubF.ALeft(623), PubF.ATop(460), PubF.AWidth(85), PubF.AHeight(50));

		ButTrainNormal	= new Rect(PubF.ALeft(16), PubF.ATop(84), PubF.AWidth(140), PubF.AHeight(46));
		ButTrainSpecial	= new Rect(PubF.ALeft(160), PubF.ATop(84), PubF.AWidth(140), PubF.AHeight(46));
		// Rows are 73 apart from y 135, where Draw_ButtonShrink lights them.
		for(li=1;li<ButTrainItem.Length;li++)
			ButTrainItem[li] = new Rect(PubF.ALeft(16), PubF.ATop(135+(li-1)*73), PubF.AWidth(290), PubF.AHeight(70));

		ButEquipItem[1]	= new Rect(PubF.ALeft(14), PubF.ATop(84), PubF.AWidth(290), PubF.AHeight(112));
		ButEquipItem[2]	= new Rect(PubF.ALeft(14), PubF.ATop(203), PubF.AWidth(290), PubF.AHeight(112));
		ButEquipItem[3]	= new Rect(PubF.ALeft(14), PubF.ATop(321), PubF.AWidth(290), PubF.AHeight(112));
		ButEquipItem[4]	= new Rect(PubF.ALeft(14), PubF.ATop(440), PubF.AWidth(290), PubF.AHeight(112));

		ButPaidSpec		= new Rect(PubF.ALeft(309), PubF.ATop(511), PubF.AWidth(220), PubF.AHeight(55));
		// Yes and no sit at x 336 and 477 on all three tables; only the top changes, to 373, 294
		// or 310 for tables 1, 2 and 3.
		ButPaidYes[1]	= new Rect(PubF.ALeft(336), PubF.ATop(373), PubF.AWidth(135), PubF.AHeight(60));
		ButPaidYes[2]	= new Rect(PubF.ALeft(336), PubF.ATop(294), PubF.AWidth(135), PubF.AHeight(60));
		ButPaidYes[3]	= new Rect(PubF.ALeft(336), PubF.ATop(310), PubF.AWidth(135), PubF.AHeight(60));
		ButPaidNo[1]	= new Rect(PubF.ALeft(477), PubF.ATop(373), PubF.AWidth(135), PubF.AHeight(60));
		ButPaidNo[2]	= new Rect(PubF.ALeft(477), PubF.ATop(294), PubF.AWidth(135), PubF.AHeight(60));
		ButPaidNo[3]	= new Rect(PubF.ALeft(477), PubF.ATop(310), PubF.AWidth(135), PubF.AHeight(60));

		ButFlagLeft		= new Rect(PubF.ALeft(221), PubF.ATop(251), PubF.AWidth(100), PubF.AHeight(100));
		ButFlagRight	= new Rect(PubF.ALeft(621), PubF.ATop(251), PubF.AWidth(100), PubF.AHeight(100));
		ButFlagConfirm	= new Rect(PubF.ALeft(378), PubF.ATop(359), PubF.AWidth(200), PubF.AHeight(70));

		ButSetupSD		= new Rect(PubF.ALeft(16), PubF.ATop(135), PubF.AWidth(140), PubF.AHeight(60));
		ButSetupHD		= new Rect(PubF.ALeft(160), PubF.ATop(135), PubF.AWidth(140), PubF.AHeight(60));
		ButRLSelectJockey	= new Rect(PubF.ALeft(261), PubF.ATop(300), PubF.AWidth(200), PubF.AHeight(70));
		ButRLSelectAI		= new Rect(PubF.ALeft(481), PubF.ATop(300), PubF.AWidth(200), PubF.AHeight(70));
	}

	/// <summary>
	/// Loads every texture by name from Resources. A name that is not found leaves its field null.
	/// </summary>
	public virtual void LoadPrivateTexture()
	{
		int li;
		TexEQ_train_button_light			= (Texture2D)Resources.Load("EQ_train_button_light");
		TexHI_SpecTrain_table_No_light		= (Texture2D)Resources.Load("HI_SpecTrain_table_No_light");
		TexHI_SpecTrain_table_Yes_light		= (Texture2D)Resources.Load("HI_SpecTrain_table_Yes_light");
		TexHI_bg02							= (Texture2D)Resources.Load("HI_bg02");
		TexHI_bottom_button_light			= (Texture2D)Resources.Load("HI_bottom_button_light");
		TexHI_btn_NOTICE_frame_light		= (Texture2D)Resources.Load("HI_btn_NOTICE_frame_light");
		TexHI_btn_SpecTrain_selecting		= (Texture2D)Resources.Load("HI_btn_SpecTrain_selecting");
		TexHI_btn_dark02					= (Texture2D)Resources.Load("HI_btn_dark02");
		TexHI_btn_dark03					= (Texture2D)Resources.Load("HI_btn_dark03");
		TexHI_btn_dark04					= (Texture2D)Resources.Load("HI_btn_dark04");
		TexHI_btn_dark05					= (Texture2D)Resources.Load("HI_btn_dark05");
		TexHI_btn_dark06					= (Texture2D)Resources.Load("HI_btn_dark06");
		TexHI_btn_selecting_light			= (Texture2D)Resources.Load("HI_btn_selecting_light");
		TexHI_button_light					= (Texture2D)Resources.Load("HI_button_light");
		TexHI_button_name_light				= (Texture2D)Resources.Load("HI_button_name_light");
		TexHI_diamond_refresh_bth			= (Texture2D)Resources.Load("HI_diamond_refresh_bth");
		TexHI_diamond_refresh_bth_light		= (Texture2D)Resources.Load("HI_diamond_refresh_bth_light");
		TexHI_diamond_refresh_frame			= (Texture2D)Resources.Load("HI_diamond_refresh_frame");
		TexHI_info1_style_sign				= (Texture2D)Resources.Load("HI_info1_style_sign");
		TexHI_info1_style_sign_half			= (Texture2D)Resources.Load("HI_info1_style_sign_half");
		// Loads HI_number_tag1 to HI_number_tag4 into slots 1 to 4.
		for(li=1;li<TexHI_number_tag.Length;li++) TexHI_number_tag[li] = (Texture2D)Resources.Load("HI_number_tag"+li);
		TexHL_L_btn_light					= (Texture2D)Resources.Load("HL_L_btn_light");
		TexHL_R_btn_light					= (Texture2D)Resources.Load("HL_R_btn_light");
		TexHL_left_btn_light				= (Texture2D)Resources.Load("HL_left_btn_light");
		TexHL_open_board_light				= (Texture2D)Resources.Load("HL_open_board_light");
		TexHL_right_btn_light				= (Texture2D)Resources.Load("HL_right_btn_light");
		TexHL_select_DOWN_btn_light			= (Texture2D)Resources.Load("HL_select_DOWN_btn_light");
		TexHL_select_UP_btn_light			= (Texture2D)Resources.Load("HL_select_UP_btn_light");
		TexLO_flag_arrow_L_light			= (Texture2D)Resources.Load("LO_flag_arrow_L_light");
		TexLO_flag_arrow_R_light			= (Texture2D)Resources.Load("LO_flag_arrow_R_light");
		TexLO_flag_confirm_btn_light		= (Texture2D)Resources.Load("LO_flag_confirm_btn_light");
		TexMA_top_bar_first_time_purchase	= (Texture2D)Resources.Load("MA_top_bar_first_time_purchase");
		TexPU_list_bar						= (Texture2D)Resources.Load("PU_list_bar");
		TexPU_list_bar2						= (Texture2D)Resources.Load("PU_list_bar2");
		TexPU_logo_bar						= (Texture2D)Resources.Load("PU_logo_bar");
		TexSI_btn_QUESTION					= (Texture2D)Resources.Load("SI_btn_QUESTION");
		TexTR_arrow_down					= (Texture2D)Resources.Load("TR_arrow_down");
		TexTR_arrow_up						= (Texture2D)Resources.Load("TR_arrow_up");
		TexTR_eating_bar					= (Texture2D)Resources.Load("TR_eating_bar");
		TexTR_eating_bar_bg					= (Texture2D)Resources.Load("TR_eating_bar_bg");
		TexTR_train_bar						= (Texture2D)Resources.Load("TR_train_bar");
		TexTR_train_bar2					= (Texture2D)Resources.Load("TR_train_bar2");
		TexTR_train_bar3					= (Texture2D)Resources.Load("TR_train_bar3");
		TexTR_train_button_light			= (Texture2D)Resources.Load("TR_train_button_light");
		for(li=1;li<TexIR_HPHorseBody.Length;li++) TexIR_HPHorseBody[li] = (Texture2D)Resources.Load("IR_HPHorseBody"+li);
		for(li=1;li<TexIR_HorseHair.Length;li++) TexIR_HorseHair[li] = (Texture2D)Resources.Load("IR_HorseHair"+li);
		// The race textures are named as MainF loads them for the same horses.
		for(li=1;li<TexHorseBody.Length;li++) TexHorseBody[li] = (Texture2D)Resources.Load("Horse0"+PubF.Right("00"+li,2));
		for(li=1;li<TexHorseHair.Length;li++) TexHorseHair[li] = (Texture2D)Resources.Load("HorseHair"+li);
		// Two-digit numbers come from PubF.Right, e.g. 5 gives 'Object_005' and 9 gives
		// 'Object_009'. Slots 1 to 9 are loaded.
		for(li=1;li<TexHorseObj.Length;li++) TexHorseObj[li] = (Texture2D)Resources.Load("Object_0"+PubF.Right("0"+li,2));
		// Unlike the arrays above, slot 0 is loaded too, starting with Cloth_No0.
		for(li=0;li<TexHorseClothNo.Length;li++) TexHorseClothNo[li] = (Texture2D)Resources.Load("Cloth_No"+li);
		TexHorseCloth						= (Texture2D)Resources.Load("Cloth_02");
		TexHorse_Shadow						= (Texture2D)Resources.Load("Horse_Shadow1");
		Textrainer							= (Texture2D)Resources.Load("trainer");
	}

	/// <summary>
	/// Runs once per frame. It adds the elapsed time, updates the shirt textures, horse animation
	/// and training, then steps the purchase flow; purchase steps wait while the connect bar shows.
	/// </summary>
	public virtual void Update()
	{
		// Adds the frame time in milliseconds. OnGUI zeroes it after its first call of the frame,
		// so each countdown in the draw code sees a frame's time once.
		RunV.gTimeElapsed += Time.deltaTime * 1000;

		Prepare_UserShirtTexture();
		ChangeHorseAction();
		TrainingProcess();

		// Status 4 confirms the payment and starts an 8000 ms wait, which is counted down while
		// the status is 6.
		if(InAppF.gBuyStatus==4 && DataProcF.gShowConnectBar==false)
		{
			InAppF.gPaymentConfirm=0;
			BuyProcessF.ConfirmPayment();
			InAppF.gBuyWaitRefresh=8000;
			InAppF.gBuyWaitTime=0;
		}
		else if(InAppF.gBuyStatus==6 && DataProcF.gShowConnectBar==false)
		{
			// Status 6: once the wait reaches zero, start the 'U02' connection and move to status
			// 7. Until then the frame's elapsed time is subtracted; at 16 ms a frame, 8000 ms
			// lasts 500 frames.
			if(InAppF.gBuyWaitRefresh<=0)
			{
				InAppF.gBuyWaitRefresh=0;
				DataProcF.gShowConnectBar=true;
				DataProcF.gConnectBarInterval=0;
				DataProcF.gConnectType="U02";
				InAppF.gBuyStatus=7;
			}
			else InAppF.gBuyWaitRefresh -= RunV.gTimeElapsed;
		}
		// Any non-zero gInAppStatus finishes the purchase; this is checked every frame.
		if(New_ResultLogger.gInAppStatus!=0) BuyProcessF.PurchaseFinished();
	}

	/// <summary>
	/// Unity may call OnGUI several times a frame. Each call draws the screen, dimmed when a bar,
	/// box or purchase is active, and runs the box's pending choice. Buttons are read only when
	/// nothing modal is up and the keyboard is closed.
	/// </summary>
	public virtual void OnGUI()
	{
		// Every draw uses PubF.gDefaultColor, so grey 0.3 dims the whole screen behind a connect
		// bar, loading bar, purchase box or running purchase.
		if(DataProcF.gShowConnectBar==true || MsgBoxF.gShowLoadingBar==true || New_ResultLogger.gInAppStatus!=0
			|| InAppF.gBuyStatus>0) PubF.gDefaultColor = new Color(0.3f,0.3f,0.3f,1);
		else PubF.gDefaultColor = Color.white;

		GUI.color = PubF.gDefaultColor;
		Draw_Main();
		Draw_Button();
		Draw_Stable();
		Draw_Credits();
		Draw_ButtonShrink();

		// Only one overlay is drawn: the connect bar takes priority over the loading bar, and the
		// loading bar over the message box.
		if(DataProcF.gShowConnectBar==true) DataProcF.Draw_ConnectBar();
		else if(MsgBoxF.gShowLoadingBar==true) MsgBoxF.Draw_LoadingBar();
		else if(MsgBoxF.gMessageMode>0)
		{
			MsgBoxF.Draw_MsgBox();
			// Each pending choice acts once, on the frame its box closes.
			if(lSelectRetire==true)
			{
				if(MsgBoxF.gMessageMode==0)
				{
					if(MsgBoxF.gMessageResult==1) RetireHorse();
					lSelectRetire=false;
				}
			}
			else if(lSelectFlag==true)
			{
				if(MsgBoxF.gMessageMode==0)
				{
					if(MsgBoxF.gMessageResult==1) ConfirmFlag();
					lSelectFlag=false;
				}
			}
			else if(InAppF.gPaymentRetry==true)
			{
				if(MsgBoxF.gMessageMode==0)
				{
					BuyProcessF.ConfirmPayment();
					InAppF.gPaymentRetry=false;
				}
			}
			else if(gGetVersion==true && MsgBoxF.gMessageMode==0)
			{
				LinkToStore();
				gGetVersion=false;
			}
		}
		// During purchase statuses 5 and 6 a second bar shows while the wait is above zero. It is
		// drawn after the box, on top of it.
		if(InAppF.gBuyStatus==5 || InAppF.gBuyStatus==6)
			if(InAppF.gBuyWaitRefresh>0)
				DataProcF.Draw_ConnectBar2(RunV.gTimeElapsed);
		GUI.color = PubF.gDefaultColor;

		DisplaySystemInfo();
		if(New_ResultLogger.gInAppStatus!=0) InAppF.DrawInAppBox(RunV.gTimeElapsed);

		if(lShowKeyboard==true) InputHorseNameProcess();

		// Buttons are read only when no bar, box, purchase or keyboard is active, so a tap meant
		// for a box never reaches the screen behind it.
		if(DataProcF.gShowConnectBar==false && MsgBoxF.gShowLoadingBar==false && MsgBoxF.gMessageMode==0
			&& New_ResultLogger.gInAppStatus==0 && InAppF.gBuyStatus==0 && lShowKeyboard==false)
		{
			// lPressHold holds input off for its first milliseconds; the 500 ms at start lasts
			// about 30 frames at 60 frames a second.
			if(lPressHold>0) lPressHold-=RunV.gTimeElapsed;
			else
			{
				GUI.color = Color.white;
				if(MouseDown()==false) MouseUp();
				GUI.color = PubF.gDefaultColor;
			}
		}

		// Zeroing after the first call of the frame means any later OnGUI call in the same frame
		// subtracts nothing from the timers.
		if(RunV.gTimeElapsed>0) RunV.gTimeElapsed=0;
	}

	/// <summary>
	/// True while the first-start region choice is on screen: no region is set yet and InitFlag
	/// has offered one (a version with a fixed region sets gUserLOCID in InitFlag).
	/// </summary>
	public virtual bool isFlagScreen()
	{
		return gUserLOCID==0 && lInitFlag==true;
	}

	/// <summary>
	/// The horse buttons and panels need at least one horse, and the current horse must be idle.
	/// Draw_Main darkens the buttons when this is false.
	/// </summary>
	public virtual bool isHorseReady()
	{
		return gUserNoofHorse>0 && gHORCurTrain[gCurHORNo]==0;
	}

	/// <summary>
	/// Draws the menu labels and the current horse's area. The horse panels need isHorseReady,
	/// while the list, paid offer and jockey choice need only a horse. User record and setup show
	/// even with no horse.
	/// </summary>
	public virtual void Draw_Stable()
	{
		int li;
		PubF.DrawText(TxtF.Tag_Race,741,70,113,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(TxtF.Tag_HorseDetail,741,163,113,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(TxtF.Tag_Train,741,256,113,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(TxtF.Tag_Item,741,348,113,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(TxtF.Tag_Purchase,741,441,113,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(TxtF.Tag_Retire,741,534,113,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,4);

		if(gUserNoofHorse>0)
		{
			PubF.DrawName(gHORName[gCurHORNo],455,14,145,40,3,Color.yellow,PubF.gDefaultColor,4);
			PubF.DrawText(PubF.CStr(gCurHORNo)+"/"+PubF.CStr(gUserNoofHorse),455,44,145,20,TxtF.gFont_08_08,Color.white,PubF.gDefaultColor,4);

			// A horse in training shows its training progress instead of the trainer lines.
			if(gHORCurTrain[gCurHORNo]>0) Display_TrainInfo();
			else
			{
				PubF.DrawText(gTrainerMsg[0],20,500,500,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
				PubF.DrawText(gTrainerMsg[1],20,530,500,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
			}

			// The code here opens these panels only through CloseAllPanels, so at most one of the
			// three is open at a time.
			if(isHorseReady())
			{
				if(gHorseDetailClose==false) Draw_HorseDetail();
				if(gHorseTrainClose==false) Draw_TrainPanel();
				if(gHorseEquipClose==false) Draw_EquipPanel();
			}
			if(lShowHorseList==true) Draw_HorseList();
			if(gPaidTrainButton>0)
			{
				if(gPaidTrainButton==1) PubF.DrawText(TxtF.TXT_FastTrain,309,511,220,30,TxtF.gFont_11_11,Color.yellow,PubF.gDefaultColor,4);
				else if(gPaidTrainButton==2) PubF.DrawText(TxtF.TXT_ExtendLife,309,511,220,30,TxtF.gFont_11_11,Color.yellow,PubF.gDefaultColor,4);
				else if(gPaidTrainButton==3) PubF.DrawText(TxtF.TXT_BlueFire,309,511,220,30,TxtF.gFont_11_11,Color.yellow,PubF.gDefaultColor,4);
				PubF.DrawText(LangF.gPaidSpec,309,538,220,28,TxtF.gFont_08_08,Color.white,PubF.gDefaultColor,4);
			}
			if(gPaidTrainScreen>0) Draw_PaidTrain();
			if(lSelectJockey==true) Draw_SelectJockey();
		}
		if(lShowUserRecord==true) Draw_UserRecord();
		if(lShowSetup==true) Draw_Setup();

		// InitFlag runs on every GUI call until a region is confirmed. The region screen is drawn
		// only once InitFlag has set lInitFlag.
		if(gUserLOCID==0)
		{
			InitFlag();
			if(isFlagScreen()) Draw_Flag();
		}
	}

	/// <summary>
	/// Shows the current horse's stats on fixed rows, 36 apart from y 56. Speed and stamina show
	/// current plus added over base: MaxSpeed 80, AddMaxSpeed 5 and BMaxSpeed 90 give '85 / 90'.
	/// </summary>
	public virtual void Draw_HorseDetail()
	{
		int c=gCurHORNo;
		PubF.DrawText(TxtF.TXT_Speed,41,56,300,29,TxtF.gFont_11_11_J,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_Stamina,41,92,300,29,TxtF.gFont_11_11_J,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_Start,41,128,300,29,TxtF.gFont_11_11_J,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_Turn,41,164,300,29,TxtF.gFont_11_11_J,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_Temper,41,200,300,29,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_OptimalDistance,41,236,300,29,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_Distance,41,272,300,29,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_Sex,41,308,300,29,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_Weight,157,308,300,29,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_Age,41,344,300,29,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_Rating,157,344,300,29,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_Style,41,380,300,29,TxtF.gFont_11_11_J,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_Father,41,417,300,29,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_Mother,41,455,300,29,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_AllowTrain,41,491,300,29,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_HorseRecord,41,527,300,29,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);

		PubF.DrawText(PubF.CStr(gHORMaxSpeed[c]+gHORAddMaxSpeed[c])+" / "+PubF.CStr(gHORBMaxSpeed[c]),158,57,167,26,TxtF.gFont_1_1_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(PubF.CStr(gHORTopPower[c]+gHORAddTopPower[c])+" / "+PubF.CStr(gHORBTopPower[c]),158,93,167,26,TxtF.gFont_1_1_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(PubF.CStr(gHORStarting[c]),158,129,167,26,TxtF.gFont_1_1_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(PubF.CStr(gHORTurnRound[c]),158,165,167,26,TxtF.gFont_1_1_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(PubF.CStr(gHORControl[c]),158,201,167,26,TxtF.gFont_1_1_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(PubF.CStr(gHORDistance[c])+TxtF.TXT_Meter,158,237,167,26,TxtF.gFont_1_1_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(PubF.CStr(gHORMinDistance[c])+TxtF.TXT_Meter+" - "+PubF.CStr(gHORMaxDistance[c])+TxtF.TXT_Meter,158,273,167,26,TxtF.gFont_1_1_2,Color.white,PubF.gDefaultColor,4);
		// Any sex value other than 'F' shows as male.
		if(gHORSex[c]=="F") PubF.DrawText(TxtF.TXT_SexF,96,309,55,26,TxtF.gFont_1_1,Color.white,PubF.gDefaultColor,4);
		else PubF.DrawText(TxtF.TXT_SexM,96,309,55,26,TxtF.gFont_1_1,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(PubF.CStr(gHORWeight[c]),244,309,83,26,TxtF.gFont_1_1_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(PubF.CStr(gHORAge[c]),96,345,55,26,TxtF.gFont_1_1_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(PubF.CStr(gHORPoint[c]),244,345,83,26,TxtF.gFont_1_1_2,Color.white,PubF.gDefaultColor,4);
		// Running methods 1 to 4 place the style sign 27 apart from x 173. With gHORFoot 1 a half
		// sign is added: to the right for methods 1 to 3, and at 227 for method 4. Any other
		// method value draws no sign.
		switch(gHORRunningMethod[c])
		{
			case 1:
				PubF.DrawSimpleTexture(TexHI_info1_style_sign,173,383);
				if(gHORFoot[c]==1) PubF.DrawSimpleTexture(TexHI_info1_style_sign_half,200,383);
				break;
			case 2:
				PubF.DrawSimpleTexture(TexHI_info1_style_sign,200,383);
				if(gHORFoot[c]==1) PubF.DrawSimpleTexture(TexHI_info1_style_sign_half,227,383);
				break;
			case 3:
				PubF.DrawSimpleTexture(TexHI_info1_style_sign,227,383);
				if(gHORFoot[c]==1) PubF.DrawSimpleTexture(TexHI_info1_style_sign_half,254,383);
				break;
			case 4:
				PubF.DrawSimpleTexture(TexHI_info1_style_sign,254,383);
				if(gHORFoot[c]==1) PubF.DrawSimpleTexture(TexHI_info1_style_sign_half,227,383);
				break;
		}
		PubF.DrawText(gHORFather[c],158,418,167,26,TxtF.gFont_09_1_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(gHORMother[c],158,456,167,26,TxtF.gFont_09_1_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(PubF.CStr(gHORAllowTrain[c]),158,492,167,26,TxtF.gFont_1_1_2,Color.white,PubF.gDefaultColor,4);
		// The record reads first-second-third-fourth-lost, e.g. '3-1-0-2-5'.
		PubF.DrawText(PubF.CStr(gHORFirst[c])+"-"+PubF.CStr(gHORSecond[c])+"-"+PubF.CStr(gHORThird[c])+"-"+PubF.CStr(gHORFourth[c])+"-"+PubF.CStr(gHORLost[c]),158,528,167,26,TxtF.gFont_1_1_2,Color.white,PubF.gDefaultColor,4);
	}

	/// <summary>
	/// Returns the six train rows of the open tab, with slot 0 unused. The normal tab returns the
	/// field itself, so callers must not change it. The special tab works on a copy, so the added
	/// feed is never stored in lTrainSpecialList.
	/// </summary>
	public virtual int[] getTrainList()
	{
		if(lTrainTab==0) return lTrainNormalList;
		int[] lList=(int[])lTrainSpecialList.Clone();
		// The horse's special feed (getSpecialTrain) takes the first free row of this tab.
		int lSpecial=getSpecialTrain(gHORSpecialTrain[gCurHORNo]);
		// For example, a special feed of 13 turns {0,10,11,12,0,0,0} into {0,10,11,12,13,0,0}.
		if(lSpecial>0)
			for(int li=1;li<lList.Length;li++) if(lList[li]==0) { lList[li]=lSpecial; break; }
		return lList;
	}

	/// <summary>
	/// Maps training numbers to their TxtF button text: 1 to 6, 13 and 18 are feeds, and 7 to 12
	/// are runs. Any other number, e.g. 14, gives an empty string.
	/// </summary>
	public static string getTrainName(int lTrnNo)
	{
		switch(lTrnNo)
		{
			case 1: return TxtF.BTN_Carrot;
			case 2: return TxtF.BTN_BigCarrot;
			case 3: return TxtF.BTN_VTM;
			case 4: return TxtF.BTN_Wheat;
			case 5: return TxtF.BTN_Beer;
			case 6: return TxtF.BTN_EatGrass;
			case 7: return TxtF.BTN_TrainRun1;
			case 8: return TxtF.BTN_TrainRun2;
			case 9: return TxtF.BTN_TrainRun3;
			case 10: return TxtF.BTN_FrontRun;
			case 11: return TxtF.BTN_BackRun;
			case 12: return TxtF.BTN_GateRun;
			case 13: return TxtF.BTN_Mints;
			case 18: return TxtF.BTN_Ginseng;
		}
		return string.Empty;
	}

	/// <summary>
	/// The open tab's label is drawn in yellow. Rows holding 0 are skipped and left blank, and
	/// MouseUp ignores presses on them too.
	/// </summary>
	public virtual void Draw_TrainPanel()
	{
		int li;
		int[] lList=getTrainList();
		PubF.DrawText(TxtF.BTN_NormalTrain,16,84,140,46,TxtF.gFont_11_11,(lTrainTab==0)?Color.yellow:Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(TxtF.BTN_SpecialTrain,160,84,140,46,TxtF.gFont_11_11,(lTrainTab==1)?Color.yellow:Color.white,PubF.gDefaultColor,4);
		for(li=1;li<lList.Length;li++)
		{
			if(lList[li]>0)
			{
				PubF.DrawText(getTrainName(lList[li]),26,135+(li-1)*73,200,35,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
				// The cost comes from TrainF.gTRHCredit indexed by training number, the same value
				// ChooseTraining deducts.
				PubF.DrawText(PubF.CStr(TrainF.gTRHCredit[lList[li]]),226,135+(li-1)*73,80,35,TxtF.gFont_11_11,Color.yellow,PubF.gDefaultColor,4);
			}
		}
	}

	/// <summary>
	/// One row per item slot, A to D, at the tops shared with ButEquipItem. The cost text comes
	/// from getItemCredits with the slot number.
	/// </summary>
	public virtual void Draw_EquipPanel()
	{
		int c=gCurHORNo;
		Draw_EquipRow(gHORHA[c],gHORItemALevel[c],getItemCredits(1),84);
		Draw_EquipRow(gHORHB[c],gHORItemBLevel[c],getItemCredits(2),203);
		Draw_EquipRow(gHORHC[c],gHORItemCLevel[c],getItemCredits(3),321);
		Draw_EquipRow(gHORHD[c],gHORItemDLevel[c],getItemCredits(4),440);
	}

	public virtual void Draw_EquipRow(int lLevel, int lMaxLevel, string lCredits, int lTop)
	{
		PubF.DrawText(PubF.CStr(lLevel)+" / "+PubF.CStr(lMaxLevel),84,lTop+10,120,40,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(lCredits,204,lTop+10,100,40,TxtF.gFont_11_11,Color.yellow,PubF.gDefaultColor,4);
	}

	/// <summary>
	/// Shows up to ten horses starting at gListStartNo. Starting at 21 with 25 horses fills rows 1
	/// to 5 with horses 21 to 25 and leaves the rest blank.
	/// </summary>
	public virtual void Draw_HorseList()
	{
		int li,lNo;
		for(li=1;li<ButHorseListRow.Length;li++)
		{
			lNo=gListStartNo+li-1;
			if(lNo>=1 && lNo<=gUserNoofHorse)
			{
				PubF.DrawText(PubF.CStr(lNo),375,70+(li-1)*38,40,36,TxtF.gFont_1_1_2,Color.white,PubF.gDefaultColor,4);
				PubF.DrawName(gHORName[lNo],420,70+(li-1)*38,200,36,3,(lNo==gCurHORNo)?Color.yellow:Color.white,PubF.gDefaultColor,3);
				if(gHORCurTrain[lNo]>0) PubF.DrawText(getTrainName(gHORCurTrain[lNo]),620,70+(li-1)*38,80,36,TxtF.gFont_08_08,Color.white,PubF.gDefaultColor,4);
			}
		}
	}

	/// <summary>
	/// Draws the open paid table's text above its yes and no buttons. Each line is placed relative
	/// to the button top, so table 2 (top 294) puts its title at 144.
	/// </summary>
	public virtual void Draw_PaidTrain()
	{
		int lTop=0;
		string lTitle=string.Empty, lDetail=string.Empty;
		if(gPaidTrainScreen==1) { lTop=373; lTitle=TxtF.TXT_FastTrain; lDetail=TxtF.TXT_FastTrainDetail; }
		else if(gPaidTrainScreen==2) { lTop=294; lTitle=TxtF.TXT_ExtendLife; lDetail=TxtF.TXT_ExtendLifeDetail; }
		else if(gPaidTrainScreen==3) { lTop=310; lTitle=TxtF.TXT_BlueFire; lDetail=TxtF.TXT_BlueFireDetail; }
		else return;
		PubF.DrawText(lTitle,336,lTop-150,276,40,TxtF.gFont_14_14,Color.yellow,PubF.gDefaultColor,4);
		PubF.DrawTextWrap(lDetail,336,lTop-110,276,60,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(LangF.gPaidSpec,336,lTop-45,276,40,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,4);
	}

	/// <summary>
	/// The two highlight timers of this choice are counted down here rather than in
	/// Draw_ButtonShrink, so they only run while the choice is drawn.
	/// </summary>
	public virtual void Draw_SelectJockey()
	{
		PubF.DrawText(TxtF.MSG_SelectJockey,221,230,500,50,TxtF.gFont_14_14,Color.yellow,PubF.gDefaultColor,4);
		if(lSHKRLSelectJockey>0) { PubF.DrawSimpleTexture(TexLO_flag_confirm_btn_light,261,300); lSHKRLSelectJockey-=RunV.gTimeElapsed; }
		if(lSHKRLSelectAI>0) { PubF.DrawSimpleTexture(TexLO_flag_confirm_btn_light,481,300); lSHKRLSelectAI-=RunV.gTimeElapsed; }
		PubF.DrawText(TxtF.BTN_RLSelectJockey,261,300,200,70,TxtF.gFont_14_14,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(TxtF.BTN_RLSelectAI,481,300,200,70,TxtF.gFont_14_14,Color.white,PubF.gDefaultColor,4);
	}

	/// <summary>
	/// Each block shows the starts, then first-second-third-lost, then the G1-G2-G3 counts. The J
	/// block repeats this layout for the jockey record.
	/// </summary>
	public virtual void Draw_UserRecord()
	{
		PubF.DrawText(TxtF.TXT_UserName,20,60,150,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawName(gUserName,170,60,300,30,3,Color.yellow,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_LoginID,20,95,150,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(gUserLoginID,170,95,300,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_NoofHorse,20,130,150,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(PubF.CStr(gUserNoofHorse),170,130,300,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);

		PubF.DrawText(TxtF.TXT_TrainerRecord,20,180,300,30,TxtF.gFont_11_11,Color.yellow,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_Rank+" "+PubF.CStr(gUserRank),20,215,300,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(PubF.CStr(gUserINT)+"  "+PubF.CStr(gUserFirst)+"-"+PubF.CStr(gUserSecond)+"-"+PubF.CStr(gUserThird)+"-"+PubF.CStr(gUserLost),20,250,500,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(PubF.CStr(gUserG1)+"-"+PubF.CStr(gUserG2)+"-"+PubF.CStr(gUserG3),20,285,500,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);

		PubF.DrawText(TxtF.TXT_JockeyRecord,20,335,300,30,TxtF.gFont_11_11,Color.yellow,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_Rank+" "+PubF.CStr(gUserJRank),20,370,300,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(PubF.CStr(gUserJINT)+"  "+PubF.CStr(gUserJFirst)+"-"+PubF.CStr(gUserJSecond)+"-"+PubF.CStr(gUserJThird)+"-"+PubF.CStr(gUserJLost),20,405,500,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(PubF.CStr(gUserJG1)+"-"+PubF.CStr(gUserJG2)+"-"+PubF.CStr(gUserJG3),20,440,500,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
	}

	/// <summary>
	/// The saved display level, 0 or 1, is shown in yellow on its button.
	/// </summary>
	public virtual void Draw_Setup()
	{
		PubF.DrawText(TxtF.BTN_SD,16,135,140,60,TxtF.gFont_11_11,(PubF.gDisplayLevel==0)?Color.yellow:Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(TxtF.BTN_HD,160,135,140,60,TxtF.gFont_11_11,(PubF.gDisplayLevel==1)?Color.yellow:Color.white,PubF.gDefaultColor,4);
	}

	/// <summary>
	/// Both the region name and the language it would select follow lStartFlagNo + 1. ChangeFlag
	/// has already switched PubF.gLang, so the screen's texts preview that language.
	/// </summary>
	public virtual void Draw_Flag()
	{
		PubF.DrawText(TxtF.TXT_SelectRegion,221,180,500,50,TxtF.gFont_14_14,Color.yellow,PubF.gDefaultColor,4);
		PubF.DrawName(lFlagName[lStartFlagNo+1],321,276,300,50,5,Color.white,PubF.gDefaultColor,4);
		PubF.DrawName(TxtF.TXT_DisplayLangOnly[getLocationLang(lStartFlagNo+1)],221,440,500,40,5,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(TxtF.BTN_Confirm,378,359,200,70,TxtF.gFont_14_14,Color.white,PubF.gDefaultColor,4);
	}

	public static void Draw_Credits()
	{
		PubF.DrawText(PubF.CStr(gCoin),861,480,93,35,TxtF.gFont_1_1_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(PubF.CStr(gCredits),861,530,93,35,TxtF.gFont_1_1_2,Color.yellow,PubF.gDefaultColor,4);
	}

	public static void DisplaySystemInfo()
	{
		PubF.DrawText(PubF.gVersion,861,610,93,25,TxtF.gFont_08_08,Color.white,PubF.gDefaultColor,4);
	}

	/// <summary>
	/// Puts gListStartNo on the first row of the page that holds gCurHORNo.
	/// </summary>
	public static void CalHorseListStartNo()
	{
		// Integer division drops the remainder: horse 23 gives ((23 - 1) / 10) * 10 + 1 = 21,
		// horse 10 gives 1, and horse 11 gives 11.
		if(gCurHORNo<1) gListStartNo=1;
		else gListStartNo=((gCurHORNo-1)/HorseListRows)*HorseListRows+1;
	}

	/// <summary>
	/// The horse list, the paid table and the jockey choice keep their state.
	/// </summary>
	public virtual void CloseAllPanels()
	{
		gHorseDetailClose=true;
		gHorseTrainClose=true;
		gHorseEquipClose=true;
		lShowUserRecord=false;
		lShowSetup=false;
	}

	/// <summary>
	/// Ride (0) or hire (1) a jockey, one of ComHorseF's at random, then the race.
	/// </summary>
	public virtual void SelectJockey(int lAI)
	{
		// Hiring picks a jockey index from 1 to Length - 1 of ComHorseF.gComJockey; with 21
		// entries, Rnd 0.5 gives Int(10) + 1 = 11. Riding leaves gRaceListJockeyID as it was.
		RunV.gRaceListSelectJockeyAI=lAI;
		if(lAI==1) RunV.gRaceListJockeyID=(int)PubF.Int(PubF.Rnd()*(ComHorseF.gComJockey.Length-1))+1;
		lSelectJockey=false;
		StartRace();
	}

	/// <summary>
	/// Prepares the race data, then raises the loading bar with scene 'Race'. Input stops while the
	/// bar shows.
	/// </summary>
	public virtual void StartRace()
	{
		RunF.PrepareRace();
		MsgBoxF.gShowLoadingBar=true;
		MsgBoxF.gLoadingScene="Race";
	}

	/// <summary>
	/// Starts training lTrnNo on the current horse, with its length from lTrainSecond; training 8,
	/// for example, takes 60 seconds. Credits are taken and everything is saved only when
	/// TrainingStart has set gHORCurTrain to that number.
	/// </summary>
	public virtual void ChooseTraining(int lTrnNo)
	{
		int c=gCurHORNo;
		TrainingStart(c,lTrnNo,lTrainSecond[lTrnNo]);
		// TrainingStart sets gHORCurTrain only when the credits cover the cost.
		if(gHORCurTrain[c]==lTrnNo)
		{
			// Save order: the horse record and the user balance first, then new sums and
			// SecurityInfo so the changed record passes its check, then SystemInfo and DataSave.
			ReduceCredit(TrainF.gTRHCredit[lTrnNo]);
			SaveHorseInfo(c);
			SaveUserInfo();
			ReEncodeData();
			SaveSecurityInfo();
			SaveSystemInfo();
			DataSave();
			getTrainerMsg();
			gHorseTrainClose=true;
		}
	}

	/// <summary>
	/// Stores the region as lStartFlagNo + 1. With gUserLOCID no longer 0, the region screen ends
	/// and InitFlag stops being called.
	/// </summary>
	public virtual void ConfirmFlag()
	{
		gUserLOCID=lStartFlagNo+1;
		PubF.gLang=getLocationLang(gUserLOCID);
		ChangeLang();
		SaveSetting();
		SaveUserInfo();
		ReEncodeData();
		SaveSecurityInfo();
		SaveSystemInfo();
		DataSave();
	}

	/// <summary>
	/// Moves the shown region by lStep within 0 to lCount - 1, wrapping at either end. With 24
	/// regions, -1 from 0 gives 23 and +1 from 23 gives 0. The language follows at once.
	/// </summary>
	public virtual void ChangeFlag(int lStep)
	{
		int lCount=lFlagName.Length-1;
		lStartFlagNo=lStartFlagNo+lStep;
		if(lStartFlagNo<0) lStartFlagNo=lCount-1;
		if(lStartFlagNo>lCount-1) lStartFlagNo=0;
		PubF.gLang=getLocationLang(lStartFlagNo+1);
		ChangeLang();
	}

	/// <summary>
	/// Polled while the keyboard is up; when it closes the typed name is saved on the
	/// current horse, or refused with a message when longer than 20 characters.
	/// </summary>
	public virtual void InputHorseNameProcess()
	{
		// The keyboard counts as finished when it is done or no longer active. Until then the text
		// is read on each call, so the name field shows the typing.
		if(lKeyboard.done || !lKeyboard.active)
		{
			InputHorseName=lKeyboard.text;
			lShowKeyboard=false;
			// A name over 20 characters only shows a message and keeps the old name; an empty name
			// changes nothing.
			if(InputHorseName.Length>20)
			{
				MsgBoxF.gMessageMode=1;
				MsgBoxF.gMessagePeople=1;
				MsgBoxF.gMessage[1]=TxtF.MSG_NameLength;
			}
			else if(InputHorseName!=string.Empty)
			{
				// The fields are reset to the last saved record before the name changes, so the
				// new save differs from the stored one only in the name.
				getHorseFromCheckStr(gCurHORNo);
				gHORName[gCurHORNo]=InputHorseName;
				SaveHorseInfo(gCurHORNo);
				ReEncodeData();
				SaveSecurityInfo();
				SaveSystemInfo();
				DataSave();
			}
			// Input is held off for another 500 ms after the keyboard closes.
			lPressHold=500;
		}
		else
		{
			InputHorseName=lKeyboard.text;
			PubF.DrawName(InputHorseName,455,14,145,40,3,Color.white,PubF.gDefaultColor,4);
		}
	}

	/// <summary>
	/// Lights each button under a held pointer by setting its timer to 100, with the same modal
	/// priority as MouseUp. Unlike MouseUp, it lights every button that is hit, not just the first.
	/// </summary>
	public virtual bool MouseDown()
	{
		int lj;
		Event lEvent = Event.current;
		// Off-screen by default, so with the button up no rectangle is hit.
		lPressPos.x	= -100;
		lPressPos.y	= -100;
		if(Input.GetMouseButton(0))
		{
			lPressPos.x	= lEvent.mousePosition.x;
			lPressPos.y	= lEvent.mousePosition.y;
		}
		else
		{
			// Releasing the button clears PubF's last-button memory.
			PubF.gButLastStr="";
			PubF.gButInterval=0;
		}
		isPress=false;

		// An open modal screen takes every press and returns early: first the region screen, then
		// the paid table, then the jockey choice.
		if(isFlagScreen())
		{
			if(PubF.isButtonDown(ButFlagLeft,lPressPos.x,lPressPos.y))		lSHKFlagLeft=100;
			if(PubF.isButtonDown(ButFlagRight,lPressPos.x,lPressPos.y))		lSHKFlagRight=100;
			if(PubF.isButtonDown(ButFlagConfirm,lPressPos.x,lPressPos.y))	lSHKFlagConfirm=100;
			return isPress;
		}
		if(gPaidTrainScreen>0)
		{
			// Only the yes and no of the open table, indexed by gPaidTrainScreen 1 to 3, can
			// light.
			if(PubF.isButtonDown(ButPaidYes[gPaidTrainScreen],lPressPos.x,lPressPos.y))	lSHKPaidYes=100;
			if(PubF.isButtonDown(ButPaidNo[gPaidTrainScreen],lPressPos.x,lPressPos.y))		lSHKPaidNo=100;
			return isPress;
		}
		if(lSelectJockey==true)
		{
			if(PubF.isButtonDown(ButRLSelectJockey,lPressPos.x,lPressPos.y))	lSHKRLSelectJockey=100;
			if(PubF.isButtonDown(ButRLSelectAI,lPressPos.x,lPressPos.y))		lSHKRLSelectAI=100;
			return isPress;
		}

		if(PubF.isButtonDown(ButUserRecord,lPressPos.x,lPressPos.y))	lSHKUserRecord=100;
		if(PubF.isButtonDown(ButShop,lPressPos.x,lPressPos.y))			lSHKShop=100;
		if(PubF.isButtonDown(ButSetup,lPressPos.x,lPressPos.y))			lSHKSetup=100;
		if(PubF.isButtonDown(ButInfo,lPressPos.x,lPressPos.y))			lSHKInfo=100;
		if(PubF.gStopIOSBabi==0 && PubF.isButtonDown(ButQuestion,lPressPos.x,lPressPos.y))	lSHKButton4=100;
		if(gRefreshButton==true && PubF.isButtonDown(ButRefresh,lPressPos.x,lPressPos.y))	lSHKRefresh=100;
		if(PubF.isButtonDown(ButPurchase,lPressPos.x,lPressPos.y))		lSHKPurchase=100;
		if(isHorseReady())
		{
			if(PubF.isButtonDown(ButRace,lPressPos.x,lPressPos.y))			lSHKRace=100;
			if(PubF.isButtonDown(ButHorseDetail,lPressPos.x,lPressPos.y))	lSHKHorseDetail=100;
			if(PubF.isButtonDown(ButTrain,lPressPos.x,lPressPos.y))			lSHKTrain=100;
			if(PubF.isButtonDown(ButItem,lPressPos.x,lPressPos.y))			lSHKItem=100;
			if(PubF.isButtonDown(ButRetire,lPressPos.x,lPressPos.y))		lSHKRetire=100;
		}
		if(gUserNoofHorse>0)
		{
			if(PubF.isButtonDown(ButChangeName,lPressPos.x,lPressPos.y))	lSHKChangeName=100;
			if(PubF.isButtonDown(ButHorsePrev,lPressPos.x,lPressPos.y))		lSHKHorsePrev=100;
			if(PubF.isButtonDown(ButHorseNext,lPressPos.x,lPressPos.y))		lSHKHorseNext=100;
			if(PubF.isButtonDown(ButHorseList,lPressPos.x,lPressPos.y))		lSHKHorseList=100;
			if(lShowHorseList==true)
			{
				if(PubF.isButtonDown(ButHorsePageUp,lPressPos.x,lPressPos.y))	lSHKHorsePageUp=100;
				if(PubF.isButtonDown(ButHorsePageDown,lPressPos.x,lPressPos.y))	lSHKHorsePageDown=100;
				if(PubF.isButtonDown(ButHorseMoveUp,lPressPos.x,lPressPos.y))	lSHKHorseMoveUp=100;
				if(PubF.isButtonDown(ButHorseMoveDown,lPressPos.x,lPressPos.y))	lSHKHorseMoveDown=100;
			}
			if(gPaidTrainButton>0 && PubF.isButtonDown(ButPaidSpec,lPressPos.x,lPressPos.y))	lSHKPaidSpec=100;
			if(gHorseTrainClose==false)
			{
				// Only rows that hold a training light, and the loop stops at the first hit.
				int[] lList=getTrainList();
				for(lj=1;lj<lList.Length;lj++)
				{
					if(lList[lj]>0 && PubF.isButtonDown(ButTrainItem[lj],lPressPos.x,lPressPos.y))
					{
						lSHKTrainItem[lj]=100;
						break;
					}
				}
			}
			if(gHorseEquipClose==false)
			{
				for(lj=1;lj<ButEquipItem.Length;lj++)
				{
					if(PubF.isButtonDown(ButEquipItem[lj],lPressPos.x,lPressPos.y))
					{
						lSHKEquipItem[lj]=100;
						break;
					}
				}
			}
		}
		return isPress;
	}

	/// <summary>
	/// Acts on a release. Each handler runs only while isPress is false, so one release triggers at
	/// most one button even where rectangles overlap. Modal screens return early, so nothing behind
	/// them acts.
	/// </summary>
	public virtual void MouseUp()
	{
		int li;
		Event lEvent = Event.current;
		lPressPos.x	= lEvent.mousePosition.x;
		lPressPos.y	= lEvent.mousePosition.y;
		lButtonUp	= false;
		if(Input.GetMouseButtonUp(0)) lButtonUp = true;
		else
		{
			// On device types 1 to 4 with no button held, the position moves off every button and
			// PubF.gButUpLastStr is cleared.
			if(PubF.gDeviceType>=1 && PubF.gDeviceType<=4 && !Input.GetMouseButton(0))
			{
				lPressPos.x=-100;
				lPressPos.y=-100;
			}
			PubF.gButUpLastStr="";
		}
		isPress=false;
		// Without a release, nothing acts.
		if(lButtonUp==false) return;

		// On first start only the region choice answers.
		if(isFlagScreen())
		{
			if(isPress==false && PubF.isButtonUp(ButFlagLeft,lPressPos.x,lPressPos.y,"ButFlagLeft",RunV.gTimeElapsed))
			{
				ChangeFlag(-1);
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			if(isPress==false && PubF.isButtonUp(ButFlagRight,lPressPos.x,lPressPos.y,"ButFlagRight",RunV.gTimeElapsed))
			{
				ChangeFlag(1);
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			if(isPress==false && PubF.isButtonUp(ButFlagConfirm,lPressPos.x,lPressPos.y,"ButFlagConfirm",RunV.gTimeElapsed))
			{
				MsgBoxF.gMessageMode=2;
				MsgBoxF.gMessagePeople=1;
				MsgBoxF.gMessage[1]=TxtF.MSG_ConfirmSelectFlag;
				lSelectFlag=true;
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			return;
		}

		// While the paid training table is open only its yes and no answer.
		if(gPaidTrainScreen>0)
		{
			if(isPress==false && PubF.isButtonUp(ButPaidYes[gPaidTrainScreen],lPressPos.x,lPressPos.y,"ButPaidYes",RunV.gTimeElapsed))
			{
				// Table 1, 2 or 3 prepares purchase item 11, 12 or 13.
				BuyProcessF.BuyItemPrepare(10+gPaidTrainScreen);
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			if(isPress==false && PubF.isButtonUp(ButPaidNo[gPaidTrainScreen],lPressPos.x,lPressPos.y,"ButPaidNo",RunV.gTimeElapsed))
			{
				gPaidTrainScreen=0;
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			return;
		}

		// While Ride or Hire is asked only those two answer.
		if(lSelectJockey==true)
		{
			if(isPress==false && PubF.isButtonUp(ButRLSelectJockey,lPressPos.x,lPressPos.y,"ButRLSelectJockey",RunV.gTimeElapsed))
			{
				SelectJockey(0);
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			if(isPress==false && PubF.isButtonUp(ButRLSelectAI,lPressPos.x,lPressPos.y,"ButRLSelectAI",RunV.gTimeElapsed))
			{
				SelectJockey(1);
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			return;
		}

		if(isPress==false && PubF.isButtonUp(ButUserRecord,lPressPos.x,lPressPos.y,"ButUserRecord",RunV.gTimeElapsed))
		{
			// The open state is read before CloseAllPanels: pressing the button of an open panel
			// closes it, and pressing it while another panel is open switches to this one.
			bool lOpen=!lShowUserRecord;
			CloseAllPanels();
			if(lOpen==true) getUserRecordStr();
			lShowUserRecord=lOpen;
			SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
			isPress=true;
		}
		if(isPress==false && PubF.isButtonUp(ButShop,lPressPos.x,lPressPos.y,"ButShop",RunV.gTimeElapsed))
		{
			ShopF.gBackScreen="HorseInfo";
			MsgBoxF.gShowLoadingBar=true;
			MsgBoxF.gLoadingScene="Shop";
			SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
			isPress=true;
		}
		if(isPress==false && PubF.isButtonUp(ButSetup,lPressPos.x,lPressPos.y,"ButSetup",RunV.gTimeElapsed))
		{
			bool lOpen=!lShowSetup;
			CloseAllPanels();
			lShowSetup=lOpen;
			SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
			isPress=true;
		}
		if(isPress==false && PubF.isButtonUp(ButInfo,lPressPos.x,lPressPos.y,"ButInfo",RunV.gTimeElapsed))
		{
			// Opening the notices marks them seen, which clears the badge Draw_Main shows.
			PubF.gEventUpdateDate=PubF.gNewEventUpdateDate;
			SaveSystemInfo();
			DataSave();
			ShopF.gBackScreen="HorseInfo";
			MsgBoxF.gShowLoadingBar=true;
			MsgBoxF.gLoadingScene="Message";
			SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
			isPress=true;
		}
		if(isPress==false && PubF.gStopIOSBabi==0 && PubF.isButtonUp(ButQuestion,lPressPos.x,lPressPos.y,"ButQuestion",RunV.gTimeElapsed))
		{
			Application.OpenURL(PubF.gInfoLink);
			SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
			isPress=true;
		}
		// Refresh starts the same 'U01' connection as the first load.
		if(isPress==false && gRefreshButton==true && PubF.isButtonUp(ButRefresh,lPressPos.x,lPressPos.y,"ButRefresh",RunV.gTimeElapsed))
		{
			DataProcF.gShowConnectBar=true;
			DataProcF.gConnectBarInterval=0;
			DataProcF.gConnectType="U01";
			SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
			isPress=true;
		}
		if(isPress==false && PubF.isButtonUp(ButPurchase,lPressPos.x,lPressPos.y,"ButPurchase",RunV.gTimeElapsed))
		{
			MsgBoxF.gShowLoadingBar=true;
			MsgBoxF.gLoadingScene="BuyHorse";
			SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
			isPress=true;
		}

		if(isHorseReady())
		{
			// Race closes the panels, then asks Ride or Hire when LangF.gOpenJockey is set, or
			// otherwise rides straight away.
			if(isPress==false && PubF.isButtonUp(ButRace,lPressPos.x,lPressPos.y,"ButRace",RunV.gTimeElapsed))
			{
				CloseAllPanels();
				if(LangF.gOpenJockey==true) lSelectJockey=true;
				else SelectJockey(0);
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			if(isPress==false && PubF.isButtonUp(ButHorseDetail,lPressPos.x,lPressPos.y,"ButHorseDetail",RunV.gTimeElapsed))
			{
				// gHorseDetailClose true means closed. Its value is read before CloseAllPanels
				// sets it true, so an open panel (false) ends closed and a closed one (true)
				// opens.
				bool lOpen=gHorseDetailClose;
				CloseAllPanels();
				gHorseDetailClose=!lOpen;
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			if(isPress==false && PubF.isButtonUp(ButTrain,lPressPos.x,lPressPos.y,"ButTrain",RunV.gTimeElapsed))
			{
				bool lOpen=gHorseTrainClose;
				CloseAllPanels();
				gHorseTrainClose=!lOpen;
				lTrainTab=0;
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			if(isPress==false && PubF.isButtonUp(ButItem,lPressPos.x,lPressPos.y,"ButItem",RunV.gTimeElapsed))
			{
				bool lOpen=gHorseEquipClose;
				CloseAllPanels();
				gHorseEquipClose=!lOpen;
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			// Retire only asks. OnGUI calls RetireHorse when the box closes with result 1.
			if(isPress==false && PubF.isButtonUp(ButRetire,lPressPos.x,lPressPos.y,"ButRetire",RunV.gTimeElapsed))
			{
				MsgBoxF.gMessageMode=2;
				MsgBoxF.gMessagePeople=2;
				MsgBoxF.gMessage[1]=TxtF.MSG_ConfirmGiveup1;
				lSelectRetire=true;
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
		}

		// SD and HD save the display level at once, and the setup panel shows the choice in
		// yellow.
		if(lShowSetup==true && isPress==false)
		{
			if(PubF.isButtonUp(ButSetupSD,lPressPos.x,lPressPos.y,"ButSetupSD",RunV.gTimeElapsed))
			{
				PubF.gDisplayLevel=0;
				SaveSetting();
				DataSave();
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			else if(PubF.isButtonUp(ButSetupHD,lPressPos.x,lPressPos.y,"ButSetupHD",RunV.gTimeElapsed))
			{
				PubF.gDisplayLevel=1;
				SaveSetting();
				DataSave();
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
		}

		// Everything below needs at least one horse.
		if(gUserNoofHorse<=0) return;

		if(isPress==false && PubF.isButtonUp(ButChangeName,lPressPos.x,lPressPos.y,"ButChangeName",RunV.gTimeElapsed))
		{
			InputHorseName=gHORName[gCurHORNo];
			// Opens the on-screen keyboard with the current name. OnGUI then polls it through
			// InputHorseNameProcess and stops reading buttons.
			lKeyboard=TouchScreenKeyboard.Open(InputHorseName,TouchScreenKeyboardType.Default);
			lShowKeyboard=true;
			SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
			isPress=true;
		}
		// Prev and next stay within 1 to gUserNoofHorse, and the list page moves with the horse.
		if(isPress==false && gCurHORNo>1 && PubF.isButtonUp(ButHorsePrev,lPressPos.x,lPressPos.y,"ButHorsePrev",RunV.gTimeElapsed))
		{
			ChangeCurHORNo(gCurHORNo-1);
			CalHorseListStartNo();
			SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
			isPress=true;
		}
		if(isPress==false && gCurHORNo<gUserNoofHorse && PubF.isButtonUp(ButHorseNext,lPressPos.x,lPressPos.y,"ButHorseNext",RunV.gTimeElapsed))
		{
			ChangeCurHORNo(gCurHORNo+1);
			CalHorseListStartNo();
			SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
			isPress=true;
		}
		if(isPress==false && PubF.isButtonUp(ButHorseList,lPressPos.x,lPressPos.y,"ButHorseList",RunV.gTimeElapsed))
		{
			lShowHorseList=!lShowHorseList;
			if(lShowHorseList==true) CalHorseListStartNo();
			SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
			isPress=true;
		}
		if(lShowHorseList==true)
		{
			// Page up from 21 gives 11, and the clamp keeps the value at 1 or above.
			if(isPress==false && gListStartNo>1 && PubF.isButtonUp(ButHorsePageUp,lPressPos.x,lPressPos.y,"ButHorsePageUp",RunV.gTimeElapsed))
			{
				gListStartNo=gListStartNo-HorseListRows;
				if(gListStartNo<1) gListStartNo=1;
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			// Page down works only while a horse lies on the next page. With 25 horses, 11 moves
			// to 21, but 21 stays because 31 is over 25.
			if(isPress==false && gListStartNo+HorseListRows<=gUserNoofHorse && PubF.isButtonUp(ButHorsePageDown,lPressPos.x,lPressPos.y,"ButHorsePageDown",RunV.gTimeElapsed))
			{
				gListStartNo=gListStartNo+HorseListRows;
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			// Move up and down are passed to HorseMoveUpDown as 1 and 2. Up is offered only for a
			// horse after the first, and down only for one before the last.
			if(isPress==false && gCurHORNo>1 && PubF.isButtonUp(ButHorseMoveUp,lPressPos.x,lPressPos.y,"ButHorseMoveUp",RunV.gTimeElapsed))
			{
				HorseMoveUpDown(1);
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			if(isPress==false && gCurHORNo<gUserNoofHorse && PubF.isButtonUp(ButHorseMoveDown,lPressPos.x,lPressPos.y,"ButHorseMoveDown",RunV.gTimeElapsed))
			{
				HorseMoveUpDown(2);
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			if(isPress==false)
			{
				// A row acts only when it holds a horse. Selecting a row does not move the page.
				for(li=1;li<ButHorseListRow.Length;li++)
				{
					int lNo=gListStartNo+li-1;
					if(lNo>=1 && lNo<=gUserNoofHorse && PubF.isButtonUp(ButHorseListRow[li],lPressPos.x,lPressPos.y,"ButHorseListRow"+PubF.CStr(li),RunV.gTimeElapsed))
					{
						ChangeCurHORNo(lNo);
						SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
						isPress=true;
						break;
					}
				}
			}
		}
		if(isPress==false && gPaidTrainButton>0 && PubF.isButtonUp(ButPaidSpec,lPressPos.x,lPressPos.y,"ButPaidSpec",RunV.gTimeElapsed))
		{
			// Opens the table for the offer on the button, 1 to 3; the table then takes all input
			// in MouseDown and MouseUp.
			gPaidTrainScreen=gPaidTrainButton;
			SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
			isPress=true;
		}
		if(gHorseTrainClose==false && isHorseReady())
		{
			if(isPress==false && PubF.isButtonUp(ButTrainNormal,lPressPos.x,lPressPos.y,"ButTrainNormal",RunV.gTimeElapsed))
			{
				lTrainTab=0;
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			if(isPress==false && PubF.isButtonUp(ButTrainSpecial,lPressPos.x,lPressPos.y,"ButTrainSpecial",RunV.gTimeElapsed))
			{
				lTrainTab=1;
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			if(isPress==false)
			{
				int[] lList=getTrainList();
				for(li=1;li<lList.Length;li++)
				{
					// Rows holding 0 are skipped, so a press on them does nothing.
					if(lList[li]>0 && PubF.isButtonUp(ButTrainItem[li],lPressPos.x,lPressPos.y,"ButTrainItem"+PubF.CStr(li),RunV.gTimeElapsed))
					{
						ChooseTraining(lList[li]);
						SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
						isPress=true;
						break;
					}
				}
			}
		}
		// Passes the pressed row number, 1 to 4, to BuyItem. The row tops match Draw_EquipPanel.
		if(gHorseEquipClose==false && isHorseReady() && isPress==false)
		{
			for(li=1;li<ButEquipItem.Length;li++)
			{
				if(PubF.isButtonUp(ButEquipItem[li],lPressPos.x,lPressPos.y,"ButEquipItem"+PubF.CStr(li),RunV.gTimeElapsed))
				{
					BuyItem(li);
					SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
					isPress=true;
					break;
				}
			}
		}
	}
}
