/*
 * Runs the horse-buying scene as a Unity IMGUI component with two screens: a main screen that
 * shows a newly bought horse with buy, confirm and give-up buttons, and a gift list for claiming,
 * transferring or redeeming gift horses by key code. Update adds each frame's time in milliseconds
 * to RunV.gTimeElapsed, and OnGUI spends that time on countdown timers for highlights, delayed
 * actions, the input hold-off and the refresh wait, then zeroes it. Clicks set static flags or
 * MsgBoxF and DataProcF fields. OnGUI resolves pending-dialog flags once the message box closes.
 * Gift data lives in three parallel static arrays with slot 0 unused, and DeleteRow keeps them in
 * step.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// All the float fields named lSHK, lBUP, lPressHold and lRefreshTime are millisecond countdowns: a
/// handler stores a positive value, and code reached from OnGUI subtracts RunV.gTimeElapsed from it
/// each pass until it drops to zero or below.
/// </summary>
[Serializable]
public class BuyHorseF : MonoBehaviour
{
    /// <summary>
    /// Drawn stretched over a 460 by 420 layout area at (371,0), and only while gBuyHorseStatus is
    /// 1.
    /// </summary>
    public RenderTexture RTexHorse;

    /// <summary>
    /// 0 shows the plain buy view and 1 shows the newest horse with Confirm and Give Up. This class
    /// only ever stores 0 here, and the value decides which buttons are drawn and which ones are
    /// answered.
    /// </summary>
    [NonSerialized]
    public static int gBuyHorseStatus;

    /// <summary>
    /// 0 is the main buy screen and 1 is the gift list. Back on the gift list returns to 0 instead
    /// of leaving the scene.
    /// </summary>
    [NonSerialized]
    public static int gBuyHorseScreen;

    /// <summary>
    /// Part of three parallel gift arrays that share one index, with slot 0 unused, so a length of
    /// 2 or more means there is at least one gift. DeleteRow shrinks all three together.
    /// </summary>
    [NonSerialized]
    public static long[] gGiftID = new long[0];

    /// <summary>
    /// Per-gift index into ComHorseF data, used for the row's name, its gold check and its star
    /// count.
    /// </summary>
    [NonSerialized]
    public static int[] gGiftHHCNo = new int[0];

    /// <summary>
    /// 1 marks a gift that cannot be transferred: its row shows a red notice, and the transfer
    /// button shows a message instead of opening the ID prompt.
    /// </summary>
    [NonSerialized]
    public static int[] gGiftNotTransfer = new int[0];

    [NonSerialized]
    public static bool gLoginIDError;

    [NonSerialized]
    public static bool gPWDError;

    /// <summary>
    /// Compared as a string with PubF.DateToStr(DateTime.Now). An empty value, a null or an
    /// earlier-sorting string makes opening the gift list start a U04 request, so the stored format
    /// has to sort in time order.
    /// </summary>
    [NonSerialized]
    public static string gGiftRefreshTime = string.Empty;

    /// <summary>
    /// Array index of the first row on the visible page of ten. Paging moves it by 10, and the
    /// previous arrow appears only above 10, so if it begins at 1 the pages start at 1, 11, 21 and
    /// so on.
    /// </summary>
    [NonSerialized]
    public static int gGiftStart;

    /// <summary>
    /// Array index of the highlighted gift. The claim and transfer buttons act on this entry, and
    /// DeleteRow removes it.
    /// </summary>
    [NonSerialized]
    public static int gSelectGift;

    /// <summary>
    /// 1 while the friend-ID popup is open. Together with gKeyCodeToHorse it switches the gift
    /// screen between its list buttons and the popup's buttons.
    /// </summary>
    [NonSerialized]
    public static int gTransferToFriend;

    /// <summary>
    /// The member ID committed from the keyboard text. ConfirmInputMember checks this value, not
    /// the working InputMemberID.
    /// </summary>
    [NonSerialized]
    public static string gInputTransferMemberID = string.Empty;

    [NonSerialized]
    public static int gKeyCodeToHorse;

    /// <summary>
    /// The key code committed from the keyboard text and checked by ConfirmInputKeyCode.
    /// </summary>
    [NonSerialized]
    public static string gInputKeyCode = string.Empty;

    /// <summary>
    /// True while a TouchScreenKeyboard is open. OnGUI takes no taps then, and the gift screen
    /// polls the keyboard each pass instead of drawing fixed text.
    /// </summary>
    public bool lShowKeyboard;

    public TouchScreenKeyboard lKeyboard;

    public string InputMemberID = string.Empty;

    public string InputOldMemberID = string.Empty;

    /// <summary>
    /// Tapping this area reopens the keyboard with the current text. It is the same rect as
    /// InputKeyCodeArea, which works because only one popup is open at a time.
    /// </summary>
    public Rect InputMemberArea;

    public string InputKeyCode = string.Empty;

    public string InputOldKeyCode = string.Empty;

    public Rect InputKeyCodeArea;

    public bool lInputKeyCodeProcess;

    public bool lInputMemberIDProcess;

    public bool lButtonUp;

    /// <summary>
    /// The point tested against the button rects. It is set to (-100,-100) when no rect should
    /// match.
    /// </summary>
    public Vector2 lPressPos = new Vector2();

    /// <summary>
    /// MouseUp clears this at its start and the first handler that acts sets it, so later checks in
    /// the same pass skip and one release triggers only one button.
    /// </summary>
    public bool isPress;

    /// <summary>
    /// Milliseconds during which taps are ignored. It starts at 500 so nothing reacts right after
    /// the scene opens, and several handlers reset it to 500 so the touch that switched views
    /// cannot also hit a button on the new view.
    /// </summary>
    public float lPressHold = 500;

    /// <summary>
    /// Scratch value reused for each stat bar in Draw_NewHorseInfo.
    /// </summary>
    public float lBarRatio;

    public Rect ButBack = new Rect();

    public Rect ButShop = new Rect();

    public Rect ButHorseGift = new Rect();

    public Rect ButBuyHorse = new Rect();

    public Rect ButConfirm = new Rect();

    public Rect ButGiveUp = new Rect();

    public Rect ButGiftRefresh = new Rect();

    public Rect ButHorseFromGift = new Rect();

    public Rect ButTransferHorse = new Rect();

    /// <summary>
    /// Hit areas for the ten visible gift rows in slots 1 to 10. Slot 0 is never built or tested.
    /// </summary>
    public Rect[] ButSelectGift = new Rect[11];

    public Rect ButGiftPrev = new Rect();

    public Rect ButGiftNext = new Rect();

    public Rect ButTransferClose = new Rect();

    public Rect ButTransferConfirm = new Rect();

    public Rect ButCardHorse = new Rect();

    public Rect ButKeyCodeClose = new Rect();

    public Rect ButKeyCodeConfirm = new Rect();

    /// <summary>
    /// Highlight timers: MouseDown sets one to 100 (50 for the gift button) on every pass its
    /// button is held, and Draw_ButtonShrink draws the lit texture until the timer runs out, about
    /// 100 ms after release.
    /// </summary>
    public float lSHKBack;

    public float lSHKShop;

    public float lSHKHorseGift;

    public float lSHKBuyHorse;

    public float lSHKConfirm;

    public float lSHKGiveUp;

    public float lSHKHorseFromGift;

    public float lSHKTransferHorse;

    public float lSHKGiftPrev;

    public float lSHKGiftNext;

    public float lSHKTransferConfirm;

    public float lSHKCardHorse;

    /// <summary>
    /// Delayed-action timers: a release sets one to 100, and Button_Process acts when it runs out.
    /// lBUPGiveUp is only counted down.
    /// </summary>
    public float lBUPBuyHorse;

    public float lBUPConfirm;

    public float lBUPGiveUp;

    public Texture TexBH_bg;

    public Texture TexBH_cancel_box;

    public Texture TexBH_cancel_box_light;

    public Texture TexBH_confirm_box;

    public Texture TexBH_confirm_box_light;

    public Texture TexBH_diamond_box;

    public Texture TexBH_diamond_box_light;

    public Texture TexBH_horse_star;

    public Texture TexBH_frame;

    public Texture TexBH_btn_gift;

    public Texture TexBH_btn_card_horse;

    public Texture TexBH_btn_shop;

    public Texture TexBH_buy_horse_box;

    public Texture TexUD_btn_REFRESH;

    public Texture TexHI_bottom_button_light;

    public Texture TexHI_info1_bar1;

    public Texture TexHI_info1_bar2;

    public Texture TexHI_info1_bar3_5;

    public Texture TexHI_info1_style_sign;

    public Texture TexHI_info1_style_sign_half;

    /// <summary>
    /// Slots 1 to 6 of this array and slots 1 to 13 of the next are loaded. Slot 0 of each stays
    /// null, and ChangeStableTexture avoids it by clamping.
    /// </summary>
    public Texture[] TexIR_HorseHair = new Texture[7];

    public Texture[] TexIR_HPHorseBody = new Texture[14];

    public Texture TexBH_gift_horse_bar;

    public Texture TexBH_gift_horse_btn_light_L;

    public Texture TexBH_gift_horse_btn_light_R;

    public Texture TexBH_gift_horse_cut1;

    public Texture TexBH_gift_horse_cut2;

    public Texture TexBH_gift_horse_cut3;

    public Texture TexBH_gift_horse_page_L;

    public Texture TexBH_gift_horse_page_L_light;

    public Texture TexBH_gift_horse_page_R;

    public Texture TexBH_gift_horse_page_R_light;

    public Texture TexBH_gift_horse_page_star;

    public Texture TexUD_add_fds_box;

    public Texture TexUD_add_fds_box_OK_light;

    /// <summary>
    /// Pending-dialog flags: each one marks which question the open message box belongs to. OnGUI
    /// acts on the flag once MsgBoxF.gMessageMode returns to 0, then clears it.
    /// </summary>
    public bool lSelectGiveup;

    /// <summary>
    /// Starts true and is set again by a successful buy press. UpdateHorse restyles the stable
    /// horse once and then clears it.
    /// </summary>
    public bool lUpdateHorse = true;

    public GameObject lStable;

    public GameObject lStableRenderer1;

    public bool lNoCoinGoToShop;

    /// <summary>
    /// Milliseconds left before the gift refresh request. While it is positive the screen is dimmed
    /// and taps are ignored.
    /// </summary>
    public float lRefreshTime;

    public bool lSelectBuyHorseFromGift;

    public bool lSelectTransfer;

    public bool lSelectAdvToHorse;

    /// <summary>
    /// Ad-watch tracking: it starts when the ad offer is accepted and OnGUI checks it each pass.
    /// gSendTCP limits the B04 request to one per instance, because nothing in this class clears
    /// it.
    /// </summary>
    public bool gAdvViewStartCount;

    public DateTime gAdvViewStartTime;

    public long gAdvViewNoofSec;

    public bool gSendTCP;

    /// <summary>
    /// Unity calls this once before the first Update; all setup is done in Init.
    /// </summary>
    public virtual void Start()
    {
        Init();
    }

    /// <summary>
    /// Resets to the idle buy view, finds the stable horse objects, builds the button rects and
    /// loads the textures, then queues a message. If the stored ad-to-horse date has passed, it
    /// asks a mode 2 question that OnGUI answers through lSelectAdvToHorse. Otherwise it shows the
    /// wait text followed by that date.
    /// </summary>
    public virtual void Init()
    {
        gBuyHorseStatus = 0;
        SoundF.Prepare_AudioChannel(1);
        Prepare_HorseAnimation();
        Init_Button();
        LoadPrivateTexture();
        // Turns the loading bar off, so the message box queued below is the overlay that OnGUI
        // draws; the loading bar would take priority over it.
        MsgBoxF.gShowLoadingBar = false;
        if (PubF.StrToDate(HorseInfoF.gUserUSR_AdvToHorseDate) < DateTime.Now)
        {
            MsgBoxF.gMessageMode = 2;
            MsgBoxF.gMessagePeople = 1;
            MsgBoxF.gMessage[1] = TxtF.Adv_10_ToHorse;
            lSelectAdvToHorse = true;
        }
        else
        {
            MsgBoxF.gMessageMode = 1;
            MsgBoxF.gMessagePeople = 1;
            MsgBoxF.gMessage[1] = RuntimeServices.op_Addition(TxtF.Adv_10_WaitHorse, HorseInfoF.gUserUSR_AdvToHorseDate);
        }
    }

    /// <summary>
    /// Builds every hit rect from fixed layout numbers through PubF.ALeft, ATop, AWidth and
    /// AHeight. Rects that share a spot are told apart by the screen or popup the click code
    /// checks: Shop with GiftRefresh, HorseGift with CardHorse, and the close, confirm and input
    /// areas of both popups.
    /// </summary>
    public virtual void Init_Button()
    {
        int row = default;
        // Clears held input and PubF's button memory, so a touch carried over from the previous
        // scene does not register here.
        Input.ResetInputAxes();
        Input.multiTouchEnabled = false;
        PubF.gButLastStr = string.Empty;
        PubF.gButInterval = 0;
        ButBack = new Rect(PubF.ALeft(866), PubF.ATop(13), PubF.AWidth(90), PubF.AHeight(54));
        ButShop = new Rect(PubF.ALeft(866), PubF.ATop(79), PubF.AWidth(90), PubF.AHeight(54));
        ButHorseGift = new Rect(PubF.ALeft(866), PubF.ATop(145), PubF.AWidth(90), PubF.AHeight(54));
        ButBuyHorse = new Rect(PubF.ALeft(447), PubF.ATop(453), PubF.AWidth(297), PubF.AHeight(106));
        ButConfirm = new Rect(PubF.ALeft(392), PubF.ATop(453), PubF.AWidth(193), PubF.AHeight(106));
        ButGiveUp = new Rect(PubF.ALeft(611), PubF.ATop(453), PubF.AWidth(193), PubF.AHeight(106));
        ButGiftRefresh = new Rect(PubF.ALeft(866), PubF.ATop(79), PubF.AWidth(90), PubF.AHeight(54));
        ButHorseFromGift = new Rect(PubF.ALeft(18), PubF.ATop(502), PubF.AWidth(405), PubF.AHeight(54));
        ButTransferHorse = new Rect(PubF.ALeft(433), PubF.ATop(502), PubF.AWidth(405), PubF.AHeight(54));
        for (row = 1; row < this.ButSelectGift.Length; row++)
        {
            // Each row sits 40 units below the one before it, starting at 97: row 1 at 97 and row
            // 10 at 457, each 39 high. This matches the 40-unit row stripes that Draw_HorseGift
            // draws from 92.
            this.ButSelectGift[row] = new Rect(PubF.ALeft(20), PubF.ATop(97 + ((row - 1) * 40)), PubF.AWidth(813), PubF.AHeight(39));
        }

        ButGiftPrev = new Rect(PubF.ALeft(25), PubF.ATop(0), PubF.AWidth(75), PubF.AHeight(50));
        ButGiftNext = new Rect(PubF.ALeft(750), PubF.ATop(0), PubF.AWidth(75), PubF.AHeight(50));
        ButTransferClose = new Rect(PubF.ALeft(784), PubF.ATop(71), PubF.AWidth(40), PubF.AHeight(40));
        ButTransferConfirm = new Rect(PubF.ALeft(617), PubF.ATop(252), PubF.AWidth(165), PubF.AHeight(71));
        ButCardHorse = new Rect(PubF.ALeft(866), PubF.ATop(145), PubF.AWidth(90), PubF.AHeight(54));
        ButKeyCodeClose = new Rect(PubF.ALeft(784), PubF.ATop(71), PubF.AWidth(40), PubF.AHeight(40));
        ButKeyCodeConfirm = new Rect(PubF.ALeft(617), PubF.ATop(252), PubF.AWidth(165), PubF.AHeight(71));
        InputMemberArea = new Rect(PubF.ALeft(567), PubF.ATop(179), PubF.AWidth(257), PubF.AHeight(38));
        InputKeyCodeArea = new Rect(PubF.ALeft(567), PubF.ATop(179), PubF.AWidth(257), PubF.AHeight(38));
    }

    /// <summary>
    /// Loads each screen texture by name from Resources. The numbered sets are filled from index 1,
    /// with the index appended to the base name through PubF.Int.
    /// </summary>
    public virtual void LoadPrivateTexture()
    {
        int index = default;
        TexBH_bg = (Texture)Resources.Load("BH_bg");
        TexBH_cancel_box = (Texture)Resources.Load("BH_cancel_box");
        TexBH_cancel_box_light = (Texture)Resources.Load("BH_cancel_box_light");
        TexBH_confirm_box = (Texture)Resources.Load("BH_confirm_box");
        TexBH_confirm_box_light = (Texture)Resources.Load("BH_confirm_box_light");
        TexBH_diamond_box = (Texture)Resources.Load("BH_diamond_box");
        TexBH_diamond_box_light = (Texture)Resources.Load("BH_diamond_box_light");
        TexBH_horse_star = (Texture)Resources.Load("BH_horse_star");
        TexBH_frame = (Texture)Resources.Load("BH_frame");
        TexBH_btn_gift = (Texture)Resources.Load("BH_btn_gift");
        TexBH_btn_card_horse = (Texture)Resources.Load("BH_btn_card_horse");
        TexBH_btn_shop = (Texture)Resources.Load("BH_btn_shop");
        TexBH_buy_horse_box = (Texture)Resources.Load("BH_buy_horse_box");
        TexUD_btn_REFRESH = (Texture)Resources.Load("UD_btn_REFRESH");
        TexHI_bottom_button_light = (Texture)Resources.Load("HI_bottom_button_light");
        TexHI_info1_bar1 = (Texture)Resources.Load("HI_info1_bar1");
        TexHI_info1_bar2 = (Texture)Resources.Load("HI_info1_bar2");
        TexHI_info1_bar3_5 = (Texture)Resources.Load("HI_info1_bar3_5");
        TexHI_info1_style_sign = (Texture)Resources.Load("HI_info1_style_sign");
        TexHI_info1_style_sign_half = (Texture)Resources.Load("HI_info1_style_sign_half");
        for (index = 1; index < TexIR_HorseHair.Length; index++)
            TexIR_HorseHair[index] = (Texture)Resources.Load(RuntimeServices.op_Addition("IR_HorseHair", PubF.Int(index)));
        for (index = 1; index < TexIR_HPHorseBody.Length; index++)
            TexIR_HPHorseBody[index] = (Texture)Resources.Load(RuntimeServices.op_Addition("IR_HPHorseBody", PubF.Int(index)));
        TexBH_gift_horse_bar = (Texture)Resources.Load("BH_gift_horse_bar");
        TexBH_gift_horse_btn_light_L = (Texture)Resources.Load("BH_gift_horse_btn_light_L");
        TexBH_gift_horse_btn_light_R = (Texture)Resources.Load("BH_gift_horse_btn_light_R");
        TexBH_gift_horse_cut1 = (Texture)Resources.Load("BH_gift_horse_cut1");
        TexBH_gift_horse_cut2 = (Texture)Resources.Load("BH_gift_horse_cut2");
        TexBH_gift_horse_cut3 = (Texture)Resources.Load("BH_gift_horse_cut3");
        TexBH_gift_horse_page_L = (Texture)Resources.Load("BH_gift_horse_page_L");
        TexBH_gift_horse_page_L_light = (Texture)Resources.Load("BH_gift_horse_page_L_light");
        TexBH_gift_horse_page_R = (Texture)Resources.Load("BH_gift_horse_page_R");
        TexBH_gift_horse_page_R_light = (Texture)Resources.Load("BH_gift_horse_page_R_light");
        TexBH_gift_horse_page_star = (Texture)Resources.Load("BH_gift_horse_page_star");
        TexUD_add_fds_box = (Texture)Resources.Load("UD_add_fds_box");
        TexUD_add_fds_box_OK_light = (Texture)Resources.Load("UD_add_fds_box_OK_light");
    }

    /// <summary>
    /// Adds the frame time in milliseconds. OnGUI uses it and then clears it, so the time of
    /// several Updates between two OnGUI passes is summed, not lost.
    /// </summary>
    public virtual void Update()
    {
        RunV.gTimeElapsed += Time.deltaTime * 1000;
    }

    /// <summary>
    /// Unity can call this several times per frame, once per GUI event. The elapsed time is used by
    /// the first pass and zeroed at the end, so later passes in the same frame count nothing down.
    /// The order is: tint, current screen, overlays, dialog results, timers, then input.
    /// </summary>
    public virtual void OnGUI()
    {
        // While a request, a scene load or the refresh wait is in progress, everything drawn
        // afterwards uses a dark grey tint instead of white.
        if ((DataProcF.gShowConnectBar) || (MsgBoxF.gShowLoadingBar) || (this.lRefreshTime > 0))
        {
            PubF.gDefaultColor = new Color(0.3f, 0.3f, 0.3f, 1f);
        }
        else
        {
            PubF.gDefaultColor = Color.white;
        }
        GUI.color = PubF.gDefaultColor;
        if (gBuyHorseScreen == 0)
        {
            Draw_Main();
            Draw_NewHorseInfo();
            Draw_Button();
        }
        else if (gBuyHorseScreen == 1)
        {
            Draw_HorseGift();
        }
        HorseInfoF.Draw_Credits();
        Draw_ButtonShrink();
        // Only one overlay is drawn per pass, in this order of priority: connect bar, then loading
        // bar, then message box. The dialog flags below are examined only when the message box is
        // the overlay.
        if (DataProcF.gShowConnectBar)
        {
            DataProcF.Draw_ConnectBar();
        }
        else if (MsgBoxF.gShowLoadingBar)
        {
            MsgBoxF.Draw_LoadingBar();
        }
        else if (MsgBoxF.gMessageMode > 0)
        {
            MsgBoxF.Draw_MsgBox();
            // This branch is entered with gMessageMode above 0, so the checks for 0 pass only when
            // Draw_MsgBox has just closed the box in this call. A gMessageResult of 1 is taken as
            // acceptance. Each pass checks only the first flag that is set in this chain.
            if (this.lSelectGiveup)
            {
                if (MsgBoxF.gMessageMode == 0)
                {
                    if (MsgBoxF.gMessageResult == 1)
                    {
                        HorseInfoF.RetireHorse();
                        gBuyHorseStatus = 0;
                    }
                    this.lSelectGiveup = false;
                }
            }
            else if (this.lNoCoinGoToShop)
            {
                // Goes to the shop whatever the answer, after storing BuyHorse in
                // ShopF.gBackScreen.
                if (MsgBoxF.gMessageMode == 0)
                {
                    ShopF.gBackScreen = "BuyHorse";
                    MsgBoxF.gShowLoadingBar = true;
                    MsgBoxF.gLoadingScene = "Shop";
                    this.lNoCoinGoToShop = false;
                }
            }
            else if (this.lSelectBuyHorseFromGift)
            {
                if (MsgBoxF.gMessageMode == 0)
                {
                    // Accepting the claim question starts the B02 request for the selected gift.
                    if (MsgBoxF.gMessageResult == 1)
                    {
                        DataProcF.gShowConnectBar = true;
                        DataProcF.gConnectBarInterval = 0;
                        DataProcF.gConnectType = "B02";
                    }
                    this.lSelectBuyHorseFromGift = false;
                }
            }
            else if (this.lSelectTransfer)
            {
                if (MsgBoxF.gMessageMode == 0)
                {
                    // Accepting the transfer question starts the U05 request, which uses the ID
                    // that ConfirmInputMember accepted.
                    if (MsgBoxF.gMessageResult == 1)
                    {
                        DataProcF.gShowConnectBar = true;
                        DataProcF.gConnectBarInterval = 0;
                        DataProcF.gConnectType = "U05";
                    }
                    this.lSelectTransfer = false;
                }
            }
            else if (HorseInfoF.gGetVersion)
            {
                // When HorseInfoF.gGetVersion is set, closing the box calls LinkToStore and clears
                // the flag.
                if (MsgBoxF.gMessageMode == 0)
                {
                    HorseInfoF.LinkToStore();
                    HorseInfoF.gGetVersion = false;
                }
            }
            else if (this.lSelectAdvToHorse)
            {
                if (MsgBoxF.gMessageMode == 0)
                {
                    // Accepting starts the ad timer before the full-screen ad is shown. The check
                    // at the end of OnGUI sends B04 later.
                    if (MsgBoxF.gMessageResult == 1)
                    {
                        this.gAdvViewStartTime = DateTime.Now;
                        this.gAdvViewStartCount = true;
                        AdmobF.Admob_DisplayFull();
                        Debug.Log("View Adv");
                    }
                    this.lSelectAdvToHorse = false;
                }
            }
        }
        // Counts the refresh wait down by this pass's elapsed time and draws the secondary connect
        // bar. When the wait reaches zero, the U04 request starts. For example, the 8000 set by
        // the refresh button loses about 16.7 per frame at 60 frames per second, so the request
        // starts about 8 seconds later.
        if (this.lRefreshTime > 0)
        {
            this.lRefreshTime -= RunV.gTimeElapsed;
            DataProcF.Draw_ConnectBar2(RunV.gTimeElapsed);
            if (this.lRefreshTime <= 0)
            {
                DataProcF.gShowConnectBar = true;
                DataProcF.gConnectBarInterval = 0;
                DataProcF.gConnectType = "U04";
            }
        }
        GUI.color = PubF.gDefaultColor;
        HorseInfoF.DisplaySystemInfo();
        // Horse restyling and the delayed button actions run on every pass, even while an overlay
        // is up.
        UpdateHorse();
        Button_Process();
        // Taps are read only when no request, refresh wait, loading, message box or keyboard is
        // active. Since the countdown sits inside this test, lPressHold is also frozen while any
        // of those is up.
        if (!DataProcF.gShowConnectBar && (this.lRefreshTime <= 0) && !MsgBoxF.gShowLoadingBar && (MsgBoxF.gMessageMode == 0) &&
            !lShowKeyboard)
        {
            if (this.lPressHold <= 0)
            {
                GUI.color = Color.white;
                // MouseDown returns isPress, which it resets to false and does not set again, so
                // MouseUp follows it in the same pass.
                if (!MouseDown())
                {
                    MouseUp();
                }

                GUI.color = PubF.gDefaultColor;
            }
            else
            {
                this.lPressHold -= RunV.gTimeElapsed;
            }
        }

        // Zeroing here means the time is used only once. The guard skips the write when the value
        // is already zero or less.
        if (!(RunV.gTimeElapsed <= 0))
        {
            RunV.gTimeElapsed = 0;
        }

        if (this.gAdvViewStartCount)
        {
            // Seconds since gAdvViewStartTime. Below 10 the start moves to now, so the count
            // reaches 10 only when a single gap between OnGUI passes lasts 10 seconds or more. For
            // example, passes 16 ms apart keep resetting it, but a 12-second pause gives 12 and
            // sends B04.
            this.gAdvViewNoofSec = PubF.DateBetweenToSecond(this.gAdvViewStartTime, DateTime.Now);
            if (this.gAdvViewNoofSec < 10L)
            {
                this.gAdvViewStartTime = DateTime.Now;
            }
            else if (!this.gSendTCP && (this.gAdvViewNoofSec >= 10L))
            {
                this.gAdvViewStartCount = false;
                DataProcF.gShowConnectBar = true;
                DataProcF.gConnectBarInterval = 0;
                DataProcF.gConnectType = "B04";
                this.gSendTCP = true;
            }
        }
    }

    /// <summary>
    /// Draws the main screen frame: background, the shared logo and button bars, the shop button,
    /// and the gift button only in status 0, which matches the click check. It also draws the
    /// horse-count box with HorseInfoF.gUserNoofHorse.
    /// </summary>
    public virtual void Draw_Main()
    {
        PubF.DrawSimpleTexture(this.TexBH_bg, 0, 0);
        HorseInfoF.DrawLogoBar();
        HorseInfoF.DrawButtonBar();
        PubF.DrawSimpleTexture(this.TexBH_btn_shop, 860, 75);
        if (gBuyHorseStatus == 0)
        {
            PubF.DrawSimpleTexture(this.TexBH_btn_gift, 860, 141);
        }

        PubF.DrawSimpleTexture(this.TexBH_buy_horse_box, 860, 310);
        PubF.DrawText(PubF.CStr(HorseInfoF.gUserNoofHorse), 861, 376, 93, 35, TxtF.gFont_1_1_2, Color.white,
            PubF.gDefaultColor, 4);
    }

    /// <summary>
    /// Draws one page of the gift list, from gGiftStart for up to ten rows. Each row gets its
    /// index, name, not-transferable notice, stars and selection bar. After the rows come the popup
    /// box, the page arrows, and either the live keyboard text or the stored text.
    /// </summary>
    public virtual void Draw_HorseGift()
    {
        int row = default;
        int star = default;
        int starX = default;
        PubF.DrawSimpleTexture(this.TexBH_gift_horse_cut1, 0, 0);
        for (row = 1; row <= 10; row++)
            PubF.DrawSimpleTexture(this.TexBH_gift_horse_cut2, 0, 92 + ((row - 1) * 40));
        PubF.DrawSimpleTexture(this.TexBH_gift_horse_cut3, 0, 492);
        PubF.DrawText(TxtF.TXT_HorseGlass, 8, 8, 833, 37, TxtF.gFont_14_14, Color.red, PubF.gDefaultColor, 4);
        HorseInfoF.DrawLogoBar();
        HorseInfoF.DrawButtonBar();
        PubF.DrawSimpleTexture(this.TexUD_btn_REFRESH, 860, 75);
        PubF.DrawSimpleTexture(this.TexBH_btn_card_horse, 860, 141);
        PubF.DrawSimpleTexture(this.TexBH_buy_horse_box, 860, 310);
        PubF.DrawText(PubF.CStr(HorseInfoF.gUserNoofHorse), 861, 376, 93, 35, TxtF.gFont_1_1_2, Color.white,
            PubF.gDefaultColor, 4);
        PubF.DrawText(TxtF.TXT_HorseName, 138, 50, 411, 41, TxtF.gFont_14_14, Color.yellow, PubF.gDefaultColor, 4);
        PubF.DrawText(TxtF.BTN_BuyHorseConfirm, 27, 498, 393, 53, TxtF.gFont_14_14, Color.white, PubF.gDefaultColor, 4);
        PubF.DrawText(TxtF.BTN_TransferHorse, 432, 498, 393, 53, TxtF.gFont_14_14, Color.white, PubF.gDefaultColor, 4);
        // A row's y is 92 plus 40 for each row past gGiftStart; with gGiftStart 11, entry 13 draws
        // at 172. Rows past the end of the array are skipped, so a short last page leaves blank
        // stripes.
        for (row = gGiftStart; row <= (gGiftStart + 9); row++)
        {
            if (row < gGiftID.Length)
            {
                // The number shown is the array index itself, so the first gift reads 1.
                PubF.DrawText(PubF.CStr(row), 21, 92 + ((row - gGiftStart) * 40), 111, 37, TxtF.gFont_1_1_2,
                    Color.white, PubF.gDefaultColor, 4);
                // When ComHorseF value 5 of the gift horse is "13", the name is drawn in yellow
                // with the gold-horse label in brackets. Otherwise it is drawn in white without
                // the label.
                if (RuntimeServices.EqualityOperator(ComHorseF.getHorseValue(gGiftHHCNo[row], 5), "13"))
                {
                    PubF.DrawName(
                        RuntimeServices.op_Addition(
                            RuntimeServices.op_Addition(
                                RuntimeServices.op_Addition(
                                    RuntimeServices.op_Addition(PubF.CStr(PubF.gLang),
                                        ComHorseF.getHorseValue(gGiftHHCNo[row], PubF.gHorseArrID)), " ("),
                                TxtF.TXT_GoldHorse), ")"),
                        150,
                        (91 + ((row - gGiftStart) * 40)),
                        250,
                        37,
                        5,
                        Color.yellow,
                        PubF.gDefaultColor,
                        3);
                }
                else
                {
                    PubF.DrawName(
                        RuntimeServices.op_Addition(PubF.CStr(PubF.gLang),
                            ComHorseF.getHorseValue(gGiftHHCNo[row], PubF.gHorseArrID)),
                        150,
                        (91 + ((row - gGiftStart) * 40)),
                        250,
                        37,
                        5,
                        Color.white,
                        PubF.gDefaultColor,
                        3);
                }

                if (gGiftNotTransfer[row] == 1)
                {
                    PubF.DrawText(TxtF.MSG_NotTransfer, 400, 91 + ((row - gGiftStart) * 40), 140, 37, TxtF.gFont_1_1,
                        Color.red, PubF.gDefaultColor, 5);
                }

                // The star count is the numeric value of the first character of the gift's
                // ComHorseF.gComHorse entry. Stars start at x 572 and step 30, so three stars land
                // at 572, 602 and 632.
                starX = 2;
                for (star = 1; star <= PubF.Val(PubF.Left(ComHorseF.gComHorse[gGiftHHCNo[row]], 1)); star++)
                {
                    PubF.DrawSimpleTexture(this.TexBH_gift_horse_page_star, 570 + starX, 93 + ((row - gGiftStart) * 40));
                    starX += 30;
                }

                if (gSelectGift == row)
                {
                    PubF.DrawSimpleTexture(this.TexBH_gift_horse_bar, 17, 92 + ((row - gGiftStart) * 40));
                }
            }
        }

        // Both popups share one box and differ only in their caption. Which one reads input is
        // decided further down by the same two flags.
        if ((gTransferToFriend == 1) || (gKeyCodeToHorse == 1))
        {
            PubF.DrawSimpleTexture(this.TexUD_add_fds_box, 542, 43);
            if (gTransferToFriend == 1)
            {
                PubF.DrawText(TxtF.TXT_FriendLoginID, 567, 132, 261, 36, TxtF.gFont_09_09, Color.white,
                    PubF.gDefaultColor, 4);
            }
            else
            {
                PubF.DrawText(TxtF.TXT_KeyCode, 567, 132, 261, 36, TxtF.gFont_09_09, Color.white, PubF.gDefaultColor, 4);
            }
        }

        // The arrows follow the same tests that MouseDown and MouseUp use to enable paging:
        // previous when gGiftStart is above 10, and next when an entry exists at gGiftStart+10.
        if (gGiftStart > 10)
        {
            PubF.DrawSimpleTexture(this.TexBH_gift_horse_page_L, 38, 4);
        }

        if ((gGiftStart + 10) < gGiftID.Length)
        {
            PubF.DrawSimpleTexture(this.TexBH_gift_horse_page_R, 772, 4);
        }

        if (gTransferToFriend == 1)
        {
            // While the keyboard is open, the Process method copies and draws the keyboard text.
            // Otherwise the last copied text is drawn.
            if (this.lShowKeyboard)
            {
                InputMemberIDProcess();
            }
            else
            {
                PubF.DrawText(this.InputMemberID, 570, 180, 253, 38, TxtF.gFont_08_1_2, Color.white,
                    PubF.gDefaultColor, 4);
            }
        }
        else if (gKeyCodeToHorse == 1)
        {
            if (this.lShowKeyboard)
            {
                InputKeyCodeProcess();
            }
            else
            {
                PubF.DrawText(this.InputKeyCode, 570, 180, 253, 38, TxtF.gFont_08_1_2, Color.white,
                    PubF.gDefaultColor, 4);
            }
        }
    }

    /// <summary>
    /// Polls the open TouchScreenKeyboard once per pass. When the keyboard reports done or is no
    /// longer active, InputMemberID as copied on earlier passes is committed to
    /// gInputTransferMemberID and keyboard mode ends. While the keyboard is active, its text is
    /// upper-cased into InputMemberID and drawn.
    /// </summary>
    public virtual void InputMemberIDProcess()
    {
        if (this.lKeyboard.done)
        {
            gInputTransferMemberID = InputMemberID;
            this.lShowKeyboard = false;
        }
        else if (!this.lKeyboard.active)
        {
            gInputTransferMemberID = InputMemberID;
            this.lShowKeyboard = false;
        }
        else if (this.lKeyboard != null)
        {
            this.InputMemberID = this.lKeyboard.text.ToUpper();
            PubF.DrawText(this.InputMemberID, 570, 180, 253, 38, TxtF.gFont_08_1_2, Color.white, PubF.gDefaultColor, 4);
        }
    }

    /// <summary>
    /// Polls the keyboard the same way as InputMemberIDProcess, but commits InputKeyCode to
    /// gInputKeyCode for ConfirmInputKeyCode.
    /// </summary>
    public virtual void InputKeyCodeProcess()
    {
        if (this.lKeyboard.done)
        {
            gInputKeyCode = this.InputKeyCode;
            this.lShowKeyboard = false;
        }
        else if (!this.lKeyboard.active)
        {
            gInputKeyCode = this.InputKeyCode;
            this.lShowKeyboard = false;
        }
        else if (this.lKeyboard != null)
        {
            this.InputKeyCode = this.lKeyboard.text.ToUpper();
            PubF.DrawText(this.InputKeyCode, 570, 180, 253, 38, TxtF.gFont_08_1_2, Color.white, PubF.gDefaultColor, 4);
        }
    }

    /// <summary>
    /// Draws the stat labels, then one of three panels. In status 1 it shows the horse at index
    /// gUserNoofHorse of HorseInfoF's arrays. Otherwise, when event 3 is active, it shows that
    /// event's text with star rows and percentages. Otherwise, until the buy-horse end date passes,
    /// it shows the promotion title, a countdown and three horses.
    /// </summary>
    public virtual void Draw_NewHorseInfo()
    {
        int star = default;
        int starX = default;
        PubF.DrawText(TxtF.TXT_Speed, 41, 56, 300, 29, TxtF.gFont_11_11_J, Color.white, PubF.gDefaultColor, 3);
        PubF.DrawText(TxtF.TXT_Stamina, 41, 92, 300, 29, TxtF.gFont_11_11_J, Color.white, PubF.gDefaultColor, 3);
        PubF.DrawText(TxtF.TXT_Start, 41, 128, 300, 29, TxtF.gFont_11_11_J, Color.white, PubF.gDefaultColor, 3);
        PubF.DrawText(TxtF.TXT_Turn, 41, 164, 300, 29, TxtF.gFont_11_11_J, Color.white, PubF.gDefaultColor, 3);
        PubF.DrawText(TxtF.TXT_Temper, 41, 200, 300, 29, TxtF.gFont_11_11, Color.white, PubF.gDefaultColor, 3);
        PubF.DrawText(TxtF.TXT_OptimalDistance, 41, 236, 300, 29, TxtF.gFont_11_11, Color.white, PubF.gDefaultColor, 3);
        PubF.DrawText(TxtF.TXT_Distance, 41, 272, 300, 29, TxtF.gFont_11_11, Color.white, PubF.gDefaultColor, 3);
        PubF.DrawText(TxtF.TXT_Sex, 41, 308, 300, 29, TxtF.gFont_11_11, Color.white, PubF.gDefaultColor, 3);
        PubF.DrawText(TxtF.TXT_Weight, 157, 308, 300, 29, TxtF.gFont_11_11, Color.white, PubF.gDefaultColor, 3);
        PubF.DrawText(TxtF.TXT_Age, 41, 344, 300, 29, TxtF.gFont_11_11, Color.white, PubF.gDefaultColor, 3);
        PubF.DrawText(TxtF.TXT_Rating, 157, 344, 300, 29, TxtF.gFont_11_11, Color.white, PubF.gDefaultColor, 3);
        PubF.DrawText(TxtF.TXT_Style, 41, 380, 300, 29, TxtF.gFont_11_11_J, Color.white, PubF.gDefaultColor, 3);
        PubF.DrawText(TxtF.TXT_Father, 41, 417, 300, 29, TxtF.gFont_11_11, Color.white, PubF.gDefaultColor, 3);
        PubF.DrawText(TxtF.TXT_Mother, 41, 455, 300, 29, TxtF.gFont_11_11, Color.white, PubF.gDefaultColor, 3);
        if (gBuyHorseStatus == 1)
        {
            GUI.DrawTexture(PubF.ARect(371, 0, 460, 420), RTexHorse, ScaleMode.StretchToFill, true, 0f);
            PubF.DrawSimpleTexture(this.TexBH_frame, 347, 0);
            // The value block needs gUserNoofHorse above 0. The name, grade stars and event
            // notices below are drawn whenever status is 1.
            if (HorseInfoF.gUserNoofHorse > 0)
            {
                PubF.DrawText(RuntimeServices.op_Addition(PubF.CStr(HorseInfoF.gHORDistance[HorseInfoF.gUserNoofHorse]),
                        "M"), 158, 237, 167, 26, TxtF.gFont_1_1_2, Color.white, PubF.gDefaultColor, 4);
                PubF.DrawText(RuntimeServices.op_Addition(
                        RuntimeServices.op_Addition(
                            RuntimeServices.op_Addition(PubF.CStr(HorseInfoF.gHORMinDistance[HorseInfoF.gUserNoofHorse]),
                                "M - "), PubF.CStr(HorseInfoF.gHORMaxDistance[HorseInfoF.gUserNoofHorse])), "M"), 158,
                    273, 167, 26, TxtF.gFont_1_1_2, Color.white, PubF.gDefaultColor, 4);
                if (HorseInfoF.gHORSex[HorseInfoF.gUserNoofHorse] == "F")
                {
                    PubF.DrawText(TxtF.TXT_SexF, 96, 309, 55, 26, TxtF.gFont_1_1, Color.white, PubF.gDefaultColor, 4);
                }
                else
                {
                    PubF.DrawText(TxtF.TXT_SexM, 96, 309, 55, 26, TxtF.gFont_1_1, Color.white, PubF.gDefaultColor, 4);
                }

                PubF.DrawText(PubF.CStr(HorseInfoF.gHORWeight[HorseInfoF.gUserNoofHorse]), 244, 309, 83, 26,
                    TxtF.gFont_1_1_2, Color.white, PubF.gDefaultColor, 4);
                PubF.DrawText(PubF.CStr(HorseInfoF.gHORAge[HorseInfoF.gUserNoofHorse]), 96, 345, 55, 26, TxtF.gFont_1_1_2,
                    Color.white, PubF.gDefaultColor, 4);
                PubF.DrawText(PubF.CStr(HorseInfoF.gHORPoint[HorseInfoF.gUserNoofHorse]), 244, 345, 83, 26,
                    TxtF.gFont_1_1_2, Color.white, PubF.gDefaultColor, 4);
                PubF.DrawText(HorseInfoF.gHORFather[HorseInfoF.gUserNoofHorse], 158, 418, 167, 26, TxtF.gFont_09_1_2,
                    Color.white, PubF.gDefaultColor, 4);
                PubF.DrawText(HorseInfoF.gHORMother[HorseInfoF.gUserNoofHorse], 158, 456, 167, 26, TxtF.gFont_09_1_2,
                    Color.white, PubF.gDefaultColor, 4);
                // The first two bars subtract the same offset from the horse's value and from its
                // B counterpart before calling PubF.CalBarRatio; for example, gHORMaxSpeed 1010
                // and gHORBMaxSpeed 1150 pass 60 and 200. The next three bars pass a fixed 100 as
                // the second argument.
                this.lBarRatio = PubF.CalBarRatio(
                    (HorseInfoF.gHORMaxSpeed[HorseInfoF.gUserNoofHorse] - 950),
                    (HorseInfoF.gHORBMaxSpeed[HorseInfoF.gUserNoofHorse] - 950)
                );
                PubF.DrawSimpleTexturePartial(this.TexHI_info1_bar1, 158, 60, this.lBarRatio, 1);
                this.lBarRatio = PubF.CalBarRatio(
                    (HorseInfoF.gHORTopPower[HorseInfoF.gUserNoofHorse] - 200),
                    (HorseInfoF.gHORBTopPower[HorseInfoF.gUserNoofHorse] - 200)
                );
                PubF.DrawSimpleTexturePartial(this.TexHI_info1_bar2, 158, 96, this.lBarRatio, 1);
                this.lBarRatio = PubF.CalBarRatio(HorseInfoF.gHORStarting[HorseInfoF.gUserNoofHorse], 100);
                PubF.DrawSimpleTexturePartial(this.TexHI_info1_bar3_5, 158, 132, this.lBarRatio, 1);
                this.lBarRatio = PubF.CalBarRatio(HorseInfoF.gHORTurnRound[HorseInfoF.gUserNoofHorse], 100);
                PubF.DrawSimpleTexturePartial(this.TexHI_info1_bar3_5, 158, 168, this.lBarRatio, 1);
                this.lBarRatio = PubF.CalBarRatio(HorseInfoF.gHORControl[HorseInfoF.gUserNoofHorse], 100);
                PubF.DrawSimpleTexturePartial(this.TexHI_info1_bar3_5, 158, 204, this.lBarRatio, 1);
                // Running methods 1 to 4 place the style mark at x 173, 200, 227 or 254, 27 apart.
                // When gHORFoot is 1, a half mark is added 27 to the right for methods 1 to 3, and
                // at 227 for method 4.
                int runningMethod = HorseInfoF.gHORRunningMethod[HorseInfoF.gUserNoofHorse];
                if (runningMethod == 1)
                {
                    PubF.DrawSimpleTexture(this.TexHI_info1_style_sign, 173, 383);
                    if (HorseInfoF.gHORFoot[HorseInfoF.gUserNoofHorse] == 1)
                        PubF.DrawSimpleTexture(this.TexHI_info1_style_sign_half, 200, 383);
                }
                else if (runningMethod == 2)
                {
                    PubF.DrawSimpleTexture(this.TexHI_info1_style_sign, 200, 383);
                    if (HorseInfoF.gHORFoot[HorseInfoF.gUserNoofHorse] == 1)
                        PubF.DrawSimpleTexture(this.TexHI_info1_style_sign_half, 227, 383);
                }
                else if (runningMethod == 3)
                {
                    PubF.DrawSimpleTexture(this.TexHI_info1_style_sign, 227, 383);
                    if (HorseInfoF.gHORFoot[HorseInfoF.gUserNoofHorse] == 1)
                        PubF.DrawSimpleTexture(this.TexHI_info1_style_sign_half, 254, 383);
                }
                else if (runningMethod == 4)
                {
                    PubF.DrawSimpleTexture(this.TexHI_info1_style_sign, 254, 383);
                    if (HorseInfoF.gHORFoot[HorseInfoF.gUserNoofHorse] == 1)
                        PubF.DrawSimpleTexture(this.TexHI_info1_style_sign_half, 227, 383);
                }
            }

            PubF.DrawName(HorseInfoF.gHORName[HorseInfoF.gUserNoofHorse], 389, 352, 416, 37, 3, Color.yellow,
                PubF.gDefaultColor, 4);
            // The start x moves 18 left for each grade, so the row stays near one centre as stars
            // are added: grade 1 draws one star at 581, and grade 2 draws stars at 563 and 598.
            // Grades outside 1 to 6 start at 455, and a grade of 0 or less draws no stars.
            int grade = HorseInfoF.gHORGrade[HorseInfoF.gUserNoofHorse];
            if (grade == 1)
            {
                starX = 545;
            }
            else if (grade == 2)
            {
                starX = 527;
            }
            else if (grade == 3)
            {
                starX = 509;
            }
            else if (grade == 4)
            {
                starX = 491;
            }
            else if (grade == 5)
            {
                starX = 473;
            }
            else if (grade == 6)
            {
                starX = 455;
            }
            else
            {
                starX = 455;
            }

            for (star = 1; star <= HorseInfoF.gHORGrade[HorseInfoF.gUserNoofHorse]; star++)
            {
                PubF.DrawSimpleTexture(this.TexBH_horse_star, 36 + starX, 407);
                starX += 35;
            }

            // Only when gHORHorseChampRndNo is non-empty. The first active event from 9 to 14 has
            // its text shown, and the rest are skipped.
            if (HorseInfoF.gHORHorseChampRndNo[HorseInfoF.gUserNoofHorse] != string.Empty)
            {
                if (HorseInfoF.CheckEvent(9))
                {
                    PubF.DrawTextWrap(TxtF.EVE_Event[9], 371, 310, 460, 42, TxtF.gFont_11_11, Color.red, PubF.gDefaultColor, 4);
                }
                else if (HorseInfoF.CheckEvent(10))
                {
                    PubF.DrawTextWrap(TxtF.EVE_Event[10], 371, 310, 460, 42, TxtF.gFont_11_11, Color.red,
                        PubF.gDefaultColor, 4);
                }
                else if (HorseInfoF.CheckEvent(11))
                {
                    PubF.DrawTextWrap(TxtF.EVE_Event[11], 371, 310, 460, 42, TxtF.gFont_11_11, Color.red,
                        PubF.gDefaultColor, 4);
                }
                else if (HorseInfoF.CheckEvent(12))
                {
                    PubF.DrawTextWrap(TxtF.EVE_Event[12], 371, 310, 460, 42, TxtF.gFont_11_11, Color.red,
                        PubF.gDefaultColor, 4);
                }
                else if (HorseInfoF.CheckEvent(13))
                {
                    PubF.DrawTextWrap(TxtF.EVE_Event[13], 371, 310, 460, 42, TxtF.gFont_11_11, Color.red,
                        PubF.gDefaultColor, 4);
                }
                else if (HorseInfoF.CheckEvent(14))
                {
                    PubF.DrawTextWrap(TxtF.EVE_Event[14], 371, 310, 460, 42, TxtF.gFont_11_11, Color.red,
                        PubF.gDefaultColor, 4);
                }
            }
        }
        else if (HorseInfoF.CheckEvent(3))
        {
            PubF.DrawTextWrap(TxtF.EVE_Event[3], 371, 0, 460, 220, TxtF.gFont_08_08, Color.yellow, PubF.gDefaultColor, 4);
            starX = 0;
            for (star = 1; star <= 6; star++)
            {
                PubF.DrawSimpleTexture(this.TexBH_horse_star, 430 + starX, 153);
                starX += 35;
            }

            starX = 0;
            for (star = 1; star <= 5; star++)
            {
                PubF.DrawSimpleTexture(this.TexBH_horse_star, 430 + starX, 203);
                starX += 35;
            }

            starX = 0;
            for (star = 1; star <= 4; star++)
            {
                PubF.DrawSimpleTexture(this.TexBH_horse_star, 430 + starX, 253);
                starX += 35;
            }

            PubF.DrawText("5%", 660, 158, 80, 35, TxtF.gFont_15_15_2, Color.yellow, PubF.gDefaultColor, 4);
            PubF.DrawText("25%", 660, 208, 80, 35, TxtF.gFont_15_15_2, Color.yellow, PubF.gDefaultColor, 4);
            PubF.DrawText("35%", 660, 258, 80, 35, TxtF.gFont_15_15_2, Color.yellow, PubF.gDefaultColor, 4);
        }
        else
        {
            DateTime now = DateTime.Now;
            // The end-date string is parsed by PubF.StrToDate and compared with now. Each of the
            // three listed horses gets the bracketed gold label when its ComHorseF value 5 is
            // "13", and no suffix otherwise.
            if (PubF.StrToDate(HorseInfoF.gPEV_BuyHorse_EndDate) >= now)
            {
                PubF.DrawTextWrap(TxtF.Shop_BuyHorseTitle, 380, 70, 420, 60, TxtF.gFont_11_11, Color.white, PubF.gDefaultColor, 4);
                PubF.DrawText((TxtF.Shop_CountDown + " ") + PubF.TimeStrFromSec(HorseInfoF.gPEV_BuyHorse_EndDate), 380, 130, 420, 60, TxtF.gFont_11_11,
                    Color.white, PubF.gDefaultColor, 4);
                string suffix1 = ComHorseF.getHorseValue(HorseInfoF.gPEV_BuyHorse1, 5);
                string suffix2 = ComHorseF.getHorseValue(HorseInfoF.gPEV_BuyHorse2, 5);
                string suffix3 = ComHorseF.getHorseValue(HorseInfoF.gPEV_BuyHorse3, 5);
                if (suffix1 == "13")
                {
                    suffix1 = TxtF.TXT_GoldHorse;
                    suffix1 = " (" + suffix1;
                    suffix1 += ")";
                }
                else
                {
                    suffix1 = string.Empty;
                }

                if (suffix2 == "13")
                {
                    suffix2 = TxtF.TXT_GoldHorse;
                    suffix2 = " (" + suffix2;
                    suffix2 += ")";
                }
                else
                {
                    suffix2 = string.Empty;
                }

                if (suffix3 == "13")
                {
                    suffix3 = TxtF.TXT_GoldHorse;
                    suffix3 = " (" + suffix3;
                    suffix3 += ")";
                }
                else
                {
                    suffix3 = string.Empty;
                }

                PubF.DrawText(
                    ("1. " +
                     ComHorseF.getHorseValue(HorseInfoF.gPEV_BuyHorse1, PubF.gHorseArrID) + suffix1), 450, 180, 400,
                    60, TxtF.gFont_11_11, Color.yellow, PubF.gDefaultColor, 3);
                PubF.DrawText(
                    ("2. " +
                     ComHorseF.getHorseValue(HorseInfoF.gPEV_BuyHorse2, PubF.gHorseArrID) + suffix2), 450, 220, 400,
                    60, TxtF.gFont_11_11, Color.yellow, PubF.gDefaultColor, 3);
                PubF.DrawText(
                    ("3. " +
                     ComHorseF.getHorseValue(HorseInfoF.gPEV_BuyHorse3, PubF.gHorseArrID) + suffix3), 450, 260, 400, 60,
                    TxtF.gFont_11_11, Color.yellow, PubF.gDefaultColor, 3);
            }
        }
    }

    /// <summary>
    /// Status 0 draws the buy button and its texts. Status 1 draws Confirm and Give Up over the
    /// same bottom area, matching the rects MouseUp tests in each status.
    /// </summary>
    public virtual void Draw_Button()
    {
        if (gBuyHorseStatus == 0)
        {
            PubF.DrawSimpleTexture(this.TexBH_diamond_box, 438, 445);
            PubF.DrawText(TxtF.BTN_BuyHorse, 370, 469, 464, 35, TxtF.gFont_14_14, Color.yellow, PubF.gDefaultColor, 4);
            PubF.DrawText("1", 651, 511, 70, 31, TxtF.gFont_12_12_2, Color.yellow, PubF.gDefaultColor, 4);
        }
        else if (gBuyHorseStatus == 1)
        {
            PubF.DrawSimpleTexture(this.TexBH_confirm_box, 383, 445);
            PubF.DrawSimpleTexture(this.TexBH_cancel_box, 602, 445);
            PubF.DrawText(TxtF.BTN_BuyHorseConfirm, 408, 478, 161, 53, TxtF.gFont_14_14, Color.white,
                PubF.gDefaultColor, 4);
            PubF.DrawText(TxtF.BTN_BuyHorseGiveup, 627, 478, 163, 53, TxtF.gFont_14_14, Color.white,
                PubF.gDefaultColor, 4);
        }
    }

    /// <summary>
    /// For each highlight timer that is still positive, draws the lit texture over its button and
    /// subtracts this pass's elapsed time. Buttons that share a spot also share a lit texture
    /// position.
    /// </summary>
    public virtual void Draw_ButtonShrink()
    {
        if (this.lSHKBack > 0)
        {
            PubF.DrawSimpleTexture(this.TexHI_bottom_button_light, 863, 14);
            this.lSHKBack -= RunV.gTimeElapsed;
        }

        if (this.lSHKShop > 0)
        {
            PubF.DrawSimpleTexture(this.TexHI_bottom_button_light, 863, 80);
            this.lSHKShop -= RunV.gTimeElapsed;
        }

        if (this.lSHKHorseGift > 0)
        {
            PubF.DrawSimpleTexture(this.TexHI_bottom_button_light, 863, 146);
            this.lSHKHorseGift -= RunV.gTimeElapsed;
        }

        if (this.lSHKBuyHorse > 0)
        {
            PubF.DrawSimpleTexture(this.TexBH_diamond_box_light, 438, 445);
            this.lSHKBuyHorse -= RunV.gTimeElapsed;
        }

        if (this.lSHKConfirm > 0)
        {
            PubF.DrawSimpleTexture(this.TexBH_confirm_box_light, 383, 445);
            this.lSHKConfirm -= RunV.gTimeElapsed;
        }

        if (this.lSHKGiveUp > 0)
        {
            PubF.DrawSimpleTexture(this.TexBH_cancel_box_light, 602, 445);
            this.lSHKGiveUp -= RunV.gTimeElapsed;
        }

        if (this.lSHKHorseFromGift > 0)
        {
            PubF.DrawSimpleTexture(this.TexBH_gift_horse_btn_light_L, 22, 500);
            this.lSHKHorseFromGift -= RunV.gTimeElapsed;
        }

        if (this.lSHKTransferHorse > 0)
        {
            PubF.DrawSimpleTexture(this.TexBH_gift_horse_btn_light_R, 425, 500);
            this.lSHKTransferHorse -= RunV.gTimeElapsed;
        }

        if (this.lSHKCardHorse > 0)
        {
            PubF.DrawSimpleTexture(this.TexHI_bottom_button_light, 863, 146);
            this.lSHKCardHorse -= RunV.gTimeElapsed;
        }

        if (this.lSHKGiftPrev > 0)
        {
            PubF.DrawSimpleTexture(this.TexBH_gift_horse_page_L_light, 38, 4);
            this.lSHKGiftPrev -= RunV.gTimeElapsed;
        }

        if (this.lSHKGiftNext > 0)
        {
            PubF.DrawSimpleTexture(this.TexBH_gift_horse_page_R_light, 772, 4);
            this.lSHKGiftNext -= RunV.gTimeElapsed;
        }

        if (this.lSHKTransferConfirm > 0)
        {
            PubF.DrawSimpleTexture(this.TexUD_add_fds_box_OK_light, 617, 251);
            this.lSHKTransferConfirm -= RunV.gTimeElapsed;
        }
    }

    /// <summary>
    /// Runs the delayed actions. A buy press starts the B01 request once lBUPBuyHorse runs out, and
    /// a Confirm press returns to status 0 once lBUPConfirm runs out. The give-up itself waits for
    /// the dialog answer in OnGUI.
    /// </summary>
    public virtual void Button_Process()
    {
        if ((gBuyHorseStatus == 0) && (this.lBUPBuyHorse > 0))
        {
            this.lBUPBuyHorse -= RunV.gTimeElapsed;
            if (this.lBUPBuyHorse <= 0)
            {
                DataProcF.gShowConnectBar = true;
                DataProcF.gConnectBarInterval = 0;
                DataProcF.gConnectType = "B01";
            }
        }

        if (gBuyHorseStatus == 1)
        {
            if (this.lBUPConfirm > 0)
            {
                this.lBUPConfirm -= RunV.gTimeElapsed;
                if (this.lBUPConfirm <= 0)
                {
                    gBuyHorseStatus = 0;
                }
            }

            if (this.lBUPGiveUp > 0)
            {
                this.lBUPGiveUp -= RunV.gTimeElapsed;
            }
        }
    }

    /// <summary>
    /// Handles a release. It reads the pointer from Event.current, sets lButtonUp only in the frame
    /// Input reports the left button released, and tests the current screen's and popup's buttons
    /// in a fixed order. The isPress checks let the first match act and make the rest skip.
    /// </summary>
    public virtual void MouseUp()
    {
        int row = default;
        Event current = Event.current;
        bool refreshGiftList;
        this.lPressPos.x = current.mousePosition.x;
        this.lPressPos.y = current.mousePosition.y;
        this.lButtonUp = false;
        if (Input.GetMouseButtonUp(0))
        {
            this.lButtonUp = true;
        }
        else
        {
            // On device types 1 to 4 with no touch held, the position is moved off screen to
            // (-100,-100) so no rect can match. PubF's release memory is cleared on every pass
            // that is not a release.
            if (((PubF.gDeviceType >= 1) && (PubF.gDeviceType <= 4)) && !Input.GetMouseButton(0))
            {
                this.lPressPos.x = -100;
                this.lPressPos.y = -100;
            }

            PubF.gButUpLastStr = string.Empty;
        }

        this.isPress = false;
        if ((!this.isPress && this.lButtonUp) &&
            PubF.isButtonUp(ButBack, this.lPressPos.x, this.lPressPos.y, "ButBack", RunV.gTimeElapsed))
        {
            // Back closes the gift list if it is open. Otherwise it starts loading the HorseInfo
            // scene.
            if (gBuyHorseScreen > 0)
            {
                gBuyHorseScreen = 0;
            }
            else
            {
                MsgBoxF.gShowLoadingBar = true;
                MsgBoxF.gLoadingScene = "HorseInfo";
            }

            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
            this.isPress = true;
        }

        if (gBuyHorseScreen == 0)
        {
            if ((!this.isPress && this.lButtonUp) &&
                PubF.isButtonUp(ButShop, this.lPressPos.x, this.lPressPos.y, "ButShop", RunV.gTimeElapsed))
            {
                ShopF.gBackScreen = "BuyHorse";
                MsgBoxF.gShowLoadingBar = true;
                MsgBoxF.gLoadingScene = "Shop";
                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                this.isPress = true;
            }

            if (((!this.isPress && (gBuyHorseStatus == 0)) && this.lButtonUp) &&
                PubF.isButtonUp(ButHorseGift, this.lPressPos.x, this.lPressPos.y, "ButHorseGift", RunV.gTimeElapsed))
            {
                // Opening the list switches screens at once. The U04 request starts only when
                // gGiftRefreshTime is empty, null or sorts before the current date string;
                // otherwise the stored list is reused. lPressHold 500 keeps the same touch from
                // landing on the gift screen's buttons.
                refreshGiftList = false;
                if (((gGiftRefreshTime == string.Empty) || (gGiftRefreshTime == null)))
                {
                    refreshGiftList = true;
                }
                else if (gGiftRefreshTime.CompareTo(PubF.DateToStr(DateTime.Now)) < 0)
                {
                    refreshGiftList = true;
                }

                if (refreshGiftList)
                {
                    DataProcF.gShowConnectBar = true;
                    DataProcF.gConnectBarInterval = 0;
                    DataProcF.gConnectType = "U04";
                }

                gBuyHorseScreen = 1;
                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                this.lPressHold = 500;
                this.isPress = true;
            }

            if (((gBuyHorseStatus == 0) && !this.isPress && this.lButtonUp) &&
                PubF.isButtonUp(ButBuyHorse, this.lPressPos.x, this.lPressPos.y, "ButBuyHorse", RunV.gTimeElapsed))
            {
                // The checks run in order. With no coins, a message appears and the shop follows
                // through lNoCoinGoToShop. With a full stable (gUserNoofHorse at or above
                // gNoofHorse), a no-space message appears. Otherwise the horse is flagged for
                // restyling and lBUPBuyHorse arms the B01 request 100 ms later. For example, 5 of
                // 5 horses with coins left gives the no-space message.
                if (HorseInfoF.gCoin <= 0L)
                {
                    this.lNoCoinGoToShop = true;
                    MsgBoxF.gMessageMode = 1;
                    MsgBoxF.gMessagePeople = 1;
                    MsgBoxF.gMessage[1] = TxtF.MSG_NoCoin1;
                }
                else if (HorseInfoF.gUserNoofHorse >= HorseInfoF.gNoofHorse)
                {
                    MsgBoxF.gMessageMode = 1;
                    MsgBoxF.gMessagePeople = 1;
                    MsgBoxF.gMessage[1] = TxtF.MSG_NoSpace;
                }
                else
                {
                    this.lUpdateHorse = true;
                    this.lBUPBuyHorse = 100;
                }

                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                this.isPress = true;
                this.lPressHold = 500;
            }

            if (gBuyHorseStatus == 1)
            {
                if ((!this.isPress && this.lButtonUp) &&
                    PubF.isButtonUp(ButConfirm, this.lPressPos.x, this.lPressPos.y, "ButConfirm", RunV.gTimeElapsed))
                {
                    // Status returns to 0 when lBUPConfirm runs out in Button_Process, not here.
                    this.lBUPConfirm = 100;
                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                    this.isPress = true;
                    this.lPressHold = 500;
                }

                if ((!this.isPress && this.lButtonUp) &&
                    PubF.isButtonUp(ButGiveUp, this.lPressPos.x, this.lPressPos.y, "ButGiveUp", RunV.gTimeElapsed))
                {
                    // Asks a mode 2 question. OnGUI retires the horse and returns to status 0 only
                    // if the answer is accepted.
                    MsgBoxF.gMessageMode = 2;
                    MsgBoxF.gMessagePeople = 2;
                    MsgBoxF.gMessage[1] = TxtF.MSG_ConfirmGiveup1;
                    this.lSelectGiveup = true;
                    this.lBUPGiveUp = 100;
                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                    this.isPress = true;
                    this.lPressHold = 500;
                }
            }
        }
        else if (gBuyHorseScreen == 1)
        {
            // With no popup open, the gift screen's own buttons are live. An open popup replaces
            // them with its close, confirm and input-area buttons.
            if ((gTransferToFriend == 0) && (gKeyCodeToHorse == 0))
            {
                if (((!this.isPress && this.lButtonUp) &&
                     PubF.isButtonUp(ButGiftRefresh, this.lPressPos.x, this.lPressPos.y, "ButGiftRefresh",
                         RunV.gTimeElapsed)))
                {
                    // Starts an 8000 ms wait instead of requesting at once. OnGUI sends U04 when
                    // the wait ends, and taps are ignored in the meantime.
                    this.lRefreshTime = 8000;
                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                    this.isPress = true;
                }

                if ((((!this.isPress && (gBuyHorseStatus == 0)) && this.lButtonUp) &&
                     PubF.isButtonUp(ButCardHorse, this.lPressPos.x, this.lPressPos.y, "ButCardHorse",
                         RunV.gTimeElapsed)))
                {
                    // Clears both the committed and the working key code, then opens the keyboard.
                    // Draw_HorseGift polls it through InputKeyCodeProcess.
                    gKeyCodeToHorse = 1;
                    gInputKeyCode = string.Empty;
                    this.InputKeyCode = string.Empty;
                    this.lKeyboard = TouchScreenKeyboard.Open(this.InputKeyCode,
                        TouchScreenKeyboardType.EmailAddress);
                    this.lShowKeyboard = true;
                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                    this.isPress = true;
                }

                if (((((!this.isPress && (gGiftID.Length >= 2)) && this.lButtonUp) &&
                      PubF.isButtonUp(ButHorseFromGift, this.lPressPos.x, this.lPressPos.y, "ButHorseFromGift",
                          RunV.gTimeElapsed))))
                {
                    // Needs at least one gift (length 2, since slot 0 is unused) and a free stable
                    // slot. The question names the selected gift's horse, and accepting it in
                    // OnGUI starts B02.
                    if (HorseInfoF.gUserNoofHorse >= HorseInfoF.gNoofHorse)
                    {
                        MsgBoxF.gMessageMode = 1;
                        MsgBoxF.gMessagePeople = 1;
                        MsgBoxF.gMessage[1] = TxtF.MSG_NoSpace;
                    }
                    else
                    {
                        MsgBoxF.gMessageMode = 2;
                        MsgBoxF.gMessagePeople = 2;
                        MsgBoxF.gMessage[1] =
                            RuntimeServices.op_Addition(
                                RuntimeServices.op_Addition(
                                    RuntimeServices.op_Addition("(",
                                        ComHorseF.getHorseValue(gGiftHHCNo[gSelectGift], PubF.gHorseArrID)), ")"),
                                TxtF.MSG_BuyHorseFromGift);
                        this.lSelectBuyHorseFromGift = true;
                    }

                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                    this.isPress = true;
                }

                if (((((!this.isPress && (gGiftID.Length >= 2)) && this.lButtonUp) &&
                      PubF.isButtonUp(ButTransferHorse, this.lPressPos.x, this.lPressPos.y, "ButTransferHorse",
                          RunV.gTimeElapsed))))
                {
                    // Gifts marked 1 in gGiftNotTransfer only show a message. Any other gift
                    // clears the ID fields and opens the keyboard for the friend's member ID.
                    if (gGiftNotTransfer[gSelectGift] == 1)
                    {
                        MsgBoxF.gMessageMode = 1;
                        MsgBoxF.gMessagePeople = 1;
                        MsgBoxF.gMessage[1] = TxtF.MSG_CannotTransferHorse;
                    }
                    else
                    {
                        gTransferToFriend = 1;
                        gInputTransferMemberID = string.Empty;
                        this.InputMemberID = string.Empty;
                        this.lKeyboard = TouchScreenKeyboard.Open(this.InputMemberID,
                            TouchScreenKeyboardType.EmailAddress);
                        this.lShowKeyboard = true;
                    }

                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                    this.isPress = true;
                }

                if (!this.isPress)
                {
                    // Slot n of ButSelectGift maps to array index gGiftStart + n - 1; for example,
                    // slot 3 on the page starting at 11 selects 13. Slots past the end of the
                    // array are ignored, and the loop stops at the first hit.
                    for (row = 1; row < this.ButSelectGift.Length; row++)
                    {
                        if ((((((gGiftStart + (row - 1)) < gGiftID.Length) && this.lButtonUp) &&
                              PubF.isButtonUp(this.ButSelectGift[row], this.lPressPos.x, this.lPressPos.y,
                                  RuntimeServices.op_Addition("ButSelectGift", PubF.CStr(row)), RunV.gTimeElapsed))))
                        {
                            gSelectGift = gGiftStart + (row - 1);
                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                            this.isPress = true;
                            break;
                        }
                    }
                }

                // Paging moves gGiftStart by ten and selects that page's first row. From 11,
                // previous goes to 1. From 1 with 14 gifts (length 15), next goes to 11 because 11
                // < 15.
                if (((!this.isPress && (gGiftStart > 10)) && this.lButtonUp) &&
                    PubF.isButtonUp(ButGiftPrev, this.lPressPos.x, this.lPressPos.y, "ButGiftPrev", RunV.gTimeElapsed))
                {
                    gGiftStart -= 10;
                    gSelectGift = gGiftStart;
                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                    this.isPress = true;
                }

                if ((((!this.isPress && ((gGiftStart + 10) < gGiftID.Length)) && this.lButtonUp) &&
                     PubF.isButtonUp(ButGiftNext, this.lPressPos.x, this.lPressPos.y, "ButGiftNext",
                         RunV.gTimeElapsed)))
                {
                    gGiftStart += 10;
                    gSelectGift = gGiftStart;
                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                    this.isPress = true;
                }
            }
            else if (gTransferToFriend == 1)
            {
                if ((((!this.isPress && this.lButtonUp) &&
                      PubF.isButtonUp(ButTransferClose, this.lPressPos.x, this.lPressPos.y, "ButTransferClose",
                          RunV.gTimeElapsed))))
                {
                    // Closing the popup restores the list buttons. lPressHold stops the same touch
                    // from reaching them.
                    gTransferToFriend = 0;
                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                    this.lPressHold = 500;
                    this.isPress = true;
                }

                if (((!this.isPress && this.lButtonUp) && PubF.isButtonUp(ButTransferConfirm, this.lPressPos.x,
                        this.lPressPos.y, "ButTransferConfirm", RunV.gTimeElapsed)))
                {
                    // ConfirmInputMember works only on the committed gInputTransferMemberID, so
                    // any text still in the keyboard is not seen.
                    ConfirmInputMember();
                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                    this.isPress = true;
                }

                if (((!this.isPress && this.lButtonUp) &&
                     PubF.isButtonUp(InputMemberArea, this.lPressPos.x, this.lPressPos.y, "InputMemberArea",
                         RunV.gTimeElapsed)))
                {
                    // Reopens the keyboard starting from the text already entered.
                    this.lKeyboard = TouchScreenKeyboard.Open(this.InputMemberID,
                        TouchScreenKeyboardType.EmailAddress);
                    this.lShowKeyboard = true;
                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                    this.isPress = true;
                }
            }
            else if (gKeyCodeToHorse == 1)
            {
                if ((((!this.isPress && this.lButtonUp) &&
                      PubF.isButtonUp(ButKeyCodeClose, this.lPressPos.x, this.lPressPos.y, "ButKeyCodeClose",
                          RunV.gTimeElapsed))))
                {
                    gKeyCodeToHorse = 0;
                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                    this.lPressHold = 500;
                    this.isPress = true;
                }

                if (((!this.isPress && this.lButtonUp) && PubF.isButtonUp(ButKeyCodeConfirm, this.lPressPos.x,
                        this.lPressPos.y, "ButKeyCodeConfirm", RunV.gTimeElapsed)))
                {
                    ConfirmInputKeyCode();
                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                    this.isPress = true;
                }

                if (((!this.isPress && this.lButtonUp) &&
                     PubF.isButtonUp(InputKeyCodeArea, this.lPressPos.x, this.lPressPos.y, "InputKeyCodeArea",
                         RunV.gTimeElapsed)))
                {
                    this.lKeyboard = TouchScreenKeyboard.Open(this.InputKeyCode,
                        TouchScreenKeyboardType.EmailAddress);
                    this.lShowKeyboard = true;
                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                    this.isPress = true;
                }
            }
        }
    }

    /// <summary>
    /// Sets highlight timers for the buttons under a held pointer, using the same screen, status
    /// and popup conditions as MouseUp. When nothing is held, the position falls back to
    /// (-100,-100) and PubF's hold memory is reset.
    /// </summary>
    public virtual bool MouseDown()
    {
        Event current = Event.current;
        this.lPressPos.x = -100;
        this.lPressPos.y = -100;
        if (Input.GetMouseButton(0))
        {
            this.lPressPos.x = current.mousePosition.x;
            this.lPressPos.y = current.mousePosition.y;
        }
        else
        {
            PubF.gButLastStr = string.Empty;
            PubF.gButInterval = 0;
        }

        this.isPress = false;
        if (PubF.isButtonDown(ButBack, this.lPressPos.x, this.lPressPos.y)) this.lSHKBack = 100;
        if (gBuyHorseScreen == 0)
        {
            if (PubF.isButtonDown(ButShop, this.lPressPos.x, this.lPressPos.y)) this.lSHKShop = 100;
            if ((gBuyHorseStatus == 0) && PubF.isButtonDown(ButHorseGift, this.lPressPos.x, this.lPressPos.y))
                this.lSHKHorseGift = 50;
            if ((gBuyHorseStatus == 0) && PubF.isButtonDown(ButBuyHorse, this.lPressPos.x, this.lPressPos.y))
                this.lSHKBuyHorse = 100;
            if (gBuyHorseStatus == 1)
            {
                if (PubF.isButtonDown(ButConfirm, this.lPressPos.x, this.lPressPos.y)) this.lSHKConfirm = 100;
                if (PubF.isButtonDown(ButGiveUp, this.lPressPos.x, this.lPressPos.y)) this.lSHKGiveUp = 100;
            }
        }
        else if (gBuyHorseScreen == 1)
        {
            if ((gTransferToFriend == 0) && (gKeyCodeToHorse == 0))
            {
                // The refresh button uses lSHKShop because it sits where Shop does on the main
                // screen.
                if (PubF.isButtonDown(ButGiftRefresh, this.lPressPos.x, this.lPressPos.y)) this.lSHKShop = 100;
                if (PubF.isButtonDown(ButCardHorse, this.lPressPos.x, this.lPressPos.y)) this.lSHKCardHorse = 100;
                if (gGiftID.Length >= 2)
                {
                    if (PubF.isButtonDown(ButHorseFromGift, this.lPressPos.x, this.lPressPos.y))
                        this.lSHKHorseFromGift = 100;
                    if (PubF.isButtonDown(ButTransferHorse, this.lPressPos.x, this.lPressPos.y))
                        this.lSHKTransferHorse = 100;
                }

                if ((gGiftStart > 10) && PubF.isButtonDown(ButGiftPrev, this.lPressPos.x, this.lPressPos.y))
                    this.lSHKGiftPrev = 100;
                if (((gGiftStart + 10) < gGiftID.Length) &&
                    PubF.isButtonDown(ButGiftNext, this.lPressPos.x, this.lPressPos.y)) this.lSHKGiftNext = 100;
            }
            else if (gTransferToFriend == 1)
            {
                if (PubF.isButtonDown(ButTransferConfirm, this.lPressPos.x, this.lPressPos.y))
                    this.lSHKTransferConfirm = 100;
            }
            else if (gKeyCodeToHorse == 1)
            {
                // The key-code confirm button shares lSHKTransferConfirm because both popups put
                // their confirm button in the same spot.
                if (PubF.isButtonDown(ButKeyCodeConfirm, this.lPressPos.x, this.lPressPos.y))
                    this.lSHKTransferConfirm = 100;
            }
        }

        return this.isPress;
    }

    /// <summary>
    /// Restyles the stable horse once per purchase. When lUpdateHorse is set, status is 1 and the
    /// user owns a horse, it stops the current animation and cross-fades to walkB for grade 5,
    /// walkC for grade 6 or walkA otherwise. It then applies the newest horse's body and hair
    /// textures and clears the flag.
    /// </summary>
    public virtual void UpdateHorse()
    {
        if ((this.lUpdateHorse && (gBuyHorseStatus == 1)) && (HorseInfoF.gUserNoofHorse > 0))
        {
            this.lStable.GetComponent<Animation>().Stop();
            int grade = HorseInfoF.gHORGrade[HorseInfoF.gUserNoofHorse];
            if (grade == 5)
            {
                this.lStable.GetComponent<Animation>().CrossFade("walkB", 0.02f);
                Debug.Log("lStable.animation.CrossFade( walkB ,0.02 )");
            }
            else if (grade == 6)
            {
                this.lStable.GetComponent<Animation>().CrossFade("walkC", 0.02f);
                Debug.Log("lStable.animation.CrossFade( walkC ,0.02 )");
            }
            else
            {
                this.lStable.GetComponent<Animation>().CrossFade("walkA", 0.02f);
                Debug.Log("lStable.animation.CrossFade( walkA ,0.02 )");
            }

            ChangeStableTexture(HorseInfoF.gHORHR[HorseInfoF.gUserNoofHorse],
                HorseInfoF.gHORHair[HorseInfoF.gUserNoofHorse]);
            this.lUpdateHorse = false;
        }
    }

    /// <summary>
    /// Looks up the two scene objects by name. GameObject.Find returns null when no object has that
    /// name, and UpdateHorse and ChangeStableTexture use both results.
    /// </summary>
    public virtual void Prepare_HorseAnimation()
    {
        this.lStable = GameObject.Find("StableHorseBody");
        this.lStableRenderer1 = GameObject.Find("Horse02");
    }

    /// <summary>
    /// Indices outside the loaded range fall back to 1, because slot 0 of each array is never
    /// loaded; lHR 14 or 0 becomes 1, since TexIR_HPHorseBody holds slots 1 to 13. The body texture
    /// goes on the renderer's first material and the hair on its second, so Horse02 needs at least
    /// two materials.
    /// </summary>
    public virtual void ChangeStableTexture(int lHR, int lHair)
    {
        if ((lHR < 1) || (lHR >= TexIR_HPHorseBody.Length))
        {
            lHR = 1;
        }

        if ((lHair < 1) || (lHair >= TexIR_HorseHair.Length))
        {
            lHair = 1;
        }

        this.lStableRenderer1.GetComponent<Renderer>().material.mainTexture = this.TexIR_HPHorseBody[lHR];
        this.lStableRenderer1.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", this.TexIR_HorseHair[lHair]);
    }

    /// <summary>
    /// Rejects the committed ID when it is empty, fails PubF.CheckMemberID, is longer than 20,
    /// lacks "." as the character PubF.Mid returns at position 6, or when PubF.Val of everything
    /// after its first six characters is 0; a 12-character ID has its last 6 tested. A valid ID
    /// opens a mode 2 question that OnGUI turns into U05 on acceptance. Any other ID shows a
    /// not-found message.
    /// </summary>
    public virtual void ConfirmInputMember()
    {
        bool isValid = true;
        if (gInputTransferMemberID == string.Empty)
        {
            isValid = false;
        }
        else if (!PubF.CheckMemberID(gInputTransferMemberID))
        {
            isValid = false;
        }
        else if (PubF.Len(gInputTransferMemberID) > 20)
        {
            isValid = false;
        }
        else if ((PubF.Mid(gInputTransferMemberID, 6, 1) != ".") ||
                 (PubF.Val(PubF.Right(gInputTransferMemberID, PubF.Len(gInputTransferMemberID) - 6)) == 0))
        {
            isValid = false;
        }

        if (isValid)
        {
            MsgBoxF.gMessageMode = 2;
            MsgBoxF.gMessagePeople = 1;
            MsgBoxF.gMessage[1] = TxtF.MSG_TransferHorse;
            this.lSelectTransfer = true;
        }
        else
        {
            MsgBoxF.gMessageMode = 1;
            MsgBoxF.gMessagePeople = 1;
            MsgBoxF.gMessage[1] = TxtF.MSG_MemberIDNotFound;
        }
    }

    /// <summary>
    /// Starts the B03 request directly, with no question, when the key code is non-empty, passes
    /// PubF.CheckKeyCode and is at most 12 characters. Otherwise a not-found message shows.
    /// </summary>
    public virtual void ConfirmInputKeyCode()
    {
        bool isValid = true;
        if (gInputKeyCode == string.Empty)
        {
            isValid = false;
        }
        else if (!PubF.CheckKeyCode(gInputKeyCode))
        {
            isValid = false;
        }
        else if (PubF.Len(gInputKeyCode) > 12)
        {
            isValid = false;
        }

        if (isValid)
        {
            DataProcF.gShowConnectBar = true;
            DataProcF.gConnectBarInterval = 0;
            DataProcF.gConnectType = "B03";
        }
        else
        {
            MsgBoxF.gMessageMode = 1;
            MsgBoxF.gMessagePeople = 1;
            MsgBoxF.gMessage[1] = TxtF.MSG_KeyCodeNotFound;
        }
    }

    /// <summary>
    /// Removes the entry at gSelectGift from all three gift arrays. Entries after it shift left one
    /// place, then each array is rebuilt one shorter by copying slots 1 onward, leaving slot 0 at
    /// its default. For example, with length 5 (gifts 1 to 4) and gSelectGift 2, gifts 3 and 4 move
    /// to slots 2 and 3 and the arrays become length 4.
    /// </summary>
    public static void DeleteRow()
    {
        int index = default;
        int oldLength = gGiftID.Length;
        for (index = gSelectGift; index < (gGiftID.Length - 1); index++)
        {
            gGiftID[index] = gGiftID[index + 1];
            gGiftHHCNo[index] = gGiftHHCNo[index + 1];
            gGiftNotTransfer[index] = gGiftNotTransfer[index + 1];
        }

        long[] tempGiftID = new long[oldLength - 1];
        int[] tempGiftHHCNo = new int[oldLength - 1];
        int[] tempGiftNotTransfer = new int[oldLength - 1];
        for (index = 1; index < tempGiftID.Length; index++)
        {
            tempGiftID[index] = gGiftID[index];
            tempGiftHHCNo[index] = gGiftHHCNo[index];
            tempGiftNotTransfer[index] = gGiftNotTransfer[index];
        }

        gGiftID = new long[oldLength - 1];
        gGiftHHCNo = new int[oldLength - 1];
        gGiftNotTransfer = new int[oldLength - 1];
        for (index = 1; index < gGiftID.Length; index++)
        {
            gGiftID[index] = tempGiftID[index];
            gGiftHHCNo[index] = tempGiftHHCNo[index];
            gGiftNotTransfer[index] = tempGiftNotTransfer[index];
        }

        // If the selection now points past the last entry, it moves to the last one. If that entry
        // comes before the page start, the page goes back ten. For example, with length 12,
        // gGiftStart 11 and gSelectGift 11, removal leaves length 11, gSelectGift 10 and
        // gGiftStart 1.
        if (gSelectGift > gGiftID.Length - 1)
        {
            gSelectGift = (gGiftID.Length - 1);
            if (gGiftStart > 1 && gGiftStart > gSelectGift)
                gGiftStart -= 10;
        }
    }
}
