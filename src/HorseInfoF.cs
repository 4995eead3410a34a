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
}
