/*
 * Runs a shop screen as a Unity MonoBehaviour. Start may queue a one-off offer message, and Update
 * adds frame time in milliseconds to the shared RunV.gTimeElapsed and moves the purchase state in
 * InAppF.gBuyStatus forward. OnGUI draws the page, its overlays and button highlights, counts down
 * every timer with that elapsed time, and then sets it back to zero. Input is taken only when no
 * overlay, message, purchase or refresh is active and lPressHold has run out. MouseDown then
 * lights the pressed button and MouseUp acts on a release.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ShopF : MonoBehaviour
{
	public	static	Prime31.GoogleIAB	InAppAccess;
	public	static	Prime31.EtceteraAndroid	EtceteraAccess;
	public	static	string gBackScreen;
	public	static	bool gAddEmail;
	public	static	bool gLoginIDError;
	public	static	bool gPWDError;
	public	bool	lButtonUp;
	public	Vector2	lPressPos=new Vector2();
	public	bool	isPress;
	/// <summary>
	/// Milliseconds during which the screen ignores input after opening; OnGUI counts it down by
	/// elapsed time before calling MouseDown or MouseUp.
	/// </summary>
	public	float	lPressHold=500;
	public	Rect	ButBack=new Rect();
	public	Rect	ButRefresh=new Rect();
	public	Rect	ButBabi=new Rect();
	/// <summary>
	/// Index 0 is never assigned; slots 1 to 5 hold the five rows, and every loop over these arrays
	/// starts at 1.
	/// </summary>
	public	Rect[]	ButBuyCredits=new Rect[6];
	public	Rect[]	ButBuyDiamand=new Rect[6];
	public	float	lSHKBack;
	public	float	lSHKRefresh;
	public	float	lSHKBabi;
	/// <summary>
	/// Highlight countdowns in milliseconds: MouseDown sets a slot to 100, and Draw_ButtonShrink
	/// draws the light and subtracts elapsed time until the value is no longer positive.
	/// </summary>
	public	float[]	lSHKBuyCredits=new float[6];
	public	float[]	lSHKBuyDiamand=new float[6];
	// for single piece texture-----------
	public	Texture	TexSH_back_button_light;
	public	Texture TexSH_buy_coins_bg;
	public	Texture TexSH_buy_coins_btn_light;
	public	Texture TexSH_x2;
	public	Texture TexSH_x3;
	public	Texture TexUD_btn_REFRESH;
	public	Texture TexUD_btn_dollar_sign;
	public	bool	lBuyNow;
	public	bool	lFirstMsg;
	/// <summary>
	/// Starts true and Init clears it only when PubF.gStopAndroidBabi is 0; while true, ButBabi is
	/// neither drawn, highlighted nor hit-tested.
	/// </summary>
	public  bool lStopBabi=true;
	/// <summary>
	/// Milliseconds left before a refresh request is raised; while positive the screen is dimmed
	/// and input is blocked.
	/// </summary>
	public  float lRefreshTime;
	/// <summary>
	/// Set when ButBabi opens its link; pause or quit then arms a 10000 ms refresh, and the refresh
	/// countdown clears it again.
	/// </summary>
	public  bool lPressBabi;

	public void Start()
	{
		Init();
		// The gift message wins over the x3 offer message, so at most one is queued; both compare
		// stored date strings with the local clock.
		if((HorseInfoF.gUserFirstHorse!=0) && (PubF.StrToDate(HorseInfoF.gHorseGiftTime)>DateTime.Now) && (HorseInfoF.gHorseGiftNo>0))
		{
			MsgBoxF.gMessageMode=1;
			MsgBoxF.gMessagePeople=1;
 			// PubF.Left(...,16) keeps only the first 16 characters of the stored gift time for
 			// display.
 			MsgBoxF.gMessage[1] = TxtF.MSG_BuyOver100_1+"("+ComHorseF.getHorseValue(HorseInfoF.gHorseGiftNo,PubF.gHorseArrID)+") "+TxtF.MSG_BuyOver100_2+PubF.Left(HorseInfoF.gHorseGiftTime,16);
		}
		else if(PubF.StrToDate(HorseInfoF.gOfferX3Time)> DateTime.Now)
		{
			MsgBoxF.gMessageMode=1;
			MsgBoxF.gMessagePeople=1;
 			MsgBoxF.gMessage[1] = TxtF.MSG_BuyItemX3+PubF.Left(HorseInfoF.gOfferX3Time,16);
		}
	}
	
	public void Init()
	{
		// Prepares one channel only, so AudSource[0] exists and every SoundPlay call on this
		// screen uses channel 0.
		SoundF.Prepare_AudioChannel(1);
		Init_Button();
		if(PubF.gStopAndroidBabi==0) lStopBabi=false;
		LoadPrivateTexture();
		MsgBoxF.gShowLoadingBar = false;
    }

	public void Init_Button()
	{
		Input.ResetInputAxes();						//for MultiTouch
		Input.multiTouchEnabled	= false;
		// Clears the same shared button values that MouseDown clears when no button is held, so
		// the screen starts with no press in progress.
		PubF.gButLastStr	= "";
		PubF.gButInterval	= 0;

		// Positions are in design units and are scaled by PubF; Draw_ButtonShrink draws highlights
		// at matching design spots, such as 863,14 for ButBack at 866,13.
		ButBack		= new Rect ( PubF.ALeft(866), PubF.ATop(13), PubF.AWidth(90), PubF.AHeight(54) );
		ButRefresh	= new Rect ( PubF.ALeft(866), PubF.ATop(79), PubF.AWidth(90), PubF.AHeight(54) );
		ButBabi		= new Rect ( PubF.ALeft(866), PubF.ATop(145), PubF.AWidth(90), PubF.AHeight(54) );

		// Rows step down by 89 from 110, so row 3 has its top at 110+2*89=288; the highlight loops
		// use the same formula.
		ButBuyCredits[1] = new Rect ( PubF.ALeft(13), PubF.ATop(110), PubF.AWidth(411), PubF.AHeight(81) );
		ButBuyCredits[2] = new Rect ( PubF.ALeft(13), PubF.ATop(199), PubF.AWidth(411), PubF.AHeight(81) );
		ButBuyCredits[3] = new Rect ( PubF.ALeft(13), PubF.ATop(288), PubF.AWidth(411), PubF.AHeight(81) );
		ButBuyCredits[4] = new Rect ( PubF.ALeft(13), PubF.ATop(377), PubF.AWidth(411), PubF.AHeight(81) );
		ButBuyCredits[5] = new Rect ( PubF.ALeft(13), PubF.ATop(466), PubF.AWidth(411), PubF.AHeight(81) );

		ButBuyDiamand[1] = new Rect ( PubF.ALeft(433), PubF.ATop(110), PubF.AWidth(411), PubF.AHeight(81) );
		ButBuyDiamand[2] = new Rect ( PubF.ALeft(433), PubF.ATop(199), PubF.AWidth(411), PubF.AHeight(81) );
		ButBuyDiamand[3] = new Rect ( PubF.ALeft(433), PubF.ATop(288), PubF.AWidth(411), PubF.AHeight(81) );
		ButBuyDiamand[4] = new Rect ( PubF.ALeft(433), PubF.ATop(377), PubF.AWidth(411), PubF.AHeight(81) );
		ButBuyDiamand[5] = new Rect ( PubF.ALeft(433), PubF.ATop(466), PubF.AWidth(411), PubF.AHeight(81) );

	}

	public void LoadPrivateTexture()
	{
		TexSH_back_button_light		=(Texture)Resources.Load("SH_back_button_light");
		TexSH_buy_coins_bg			=(Texture)Resources.Load("SH_buy_coins_bg");
		TexSH_buy_coins_btn_light	=(Texture)Resources.Load("SH_buy_coins_btn_light");
		TexSH_x2					=(Texture)Resources.Load("SH_x2");
		TexSH_x3					=(Texture)Resources.Load("SH_x3");
		TexUD_btn_REFRESH			=(Texture)Resources.Load("UD_btn_REFRESH");
		TexUD_btn_dollar_sign		=(Texture)Resources.Load("UD_btn_dollar_sign");
	}

	public void Update ()
	{
		// Accumulates until OnGUI resets it, so several Updates between two OnGUI calls add up.
		RunV.gTimeElapsed	+= Time.deltaTime * 1000;

		// Status 4 confirms the payment once the connect bar is hidden, then arms an 8000 ms wait
		// that the status 6 branch counts down.
		if(InAppF.gBuyStatus==4 && DataProcF.gShowConnectBar==false)
		{
			InAppF.gPaymentConfirm=0;
			BuyProcessF.ConfirmPayment();
			InAppF.gBuyWaitRefresh=8000;
			InAppF.gBuyWaitTime=0;
		}
		else if(InAppF.gBuyStatus==6 && DataProcF.gShowConnectBar==false)
		{
			// When the wait has expired under status 6, the connect bar is raised with type "U02"
			// and the status becomes 7, so this branch fires once.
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
		// Calls PurchaseFinished on every frame while New_ResultLogger.gInAppStatus is non-zero.
		if(New_ResultLogger.gInAppStatus!=0) BuyProcessF.PurchaseFinished();
	}

	public void OnGUI ()
	{
		// Any overlay, pending purchase or refresh dims the whole page to 0.3 grey; the same
		// colour is passed into the text draws.
		if(DataProcF.gShowConnectBar==true || MsgBoxF.gShowLoadingBar==true || New_ResultLogger.gInAppStatus!=0
			|| InAppF.gBuyStatus>0 || lRefreshTime>0) PubF.gDefaultColor = new Color(0.3f,0.3f,0.3f,1);
		else PubF.gDefaultColor = Color.white;

		GUI.color		= PubF.gDefaultColor;
		Draw_Main();
		HorseInfoF.Draw_Credits();
		Draw_ButtonShrink();
		// Only one overlay is drawn per frame, in priority order: connect bar, then loading bar,
		// then message box.
		if(DataProcF.gShowConnectBar==true) DataProcF.Draw_ConnectBar(); 
		else if(MsgBoxF.gShowLoadingBar==true) MsgBoxF.Draw_LoadingBar(); 
		else if(MsgBoxF.gMessageMode>0)
		{
			MsgBoxF.Draw_MsgBox();
			// Follow-up actions run only on the frame where the box has closed (gMessageMode back
			// to 0): lFirstMsg is only cleared, a payment retry confirms again, and a version flag
			// opens the store.
			if(lFirstMsg==true)
			{
				if(MsgBoxF.gMessageMode==0) lFirstMsg=false;
			}
			else if(InAppF.gPaymentRetry==true)
			{
				if(MsgBoxF.gMessageMode==0)
				{
					BuyProcessF.ConfirmPayment();
					InAppF.gPaymentRetry=false;
				}
			}
			else if(HorseInfoF.gGetVersion==true && MsgBoxF.gMessageMode==0)
			{
				HorseInfoF.LinkToStore();
				HorseInfoF.gGetVersion=false;
			}
		}
		// During purchase states 5 and 6 a secondary bar shows while the refresh wait is still
		// positive.
		if(InAppF.gBuyStatus==5 || InAppF.gBuyStatus==6)
			if(InAppF.gBuyWaitRefresh>0)
				DataProcF.Draw_ConnectBar2(RunV.gTimeElapsed);
		GUI.color = PubF.gDefaultColor;

		// The Refresh button sets 8000 and pause or quit sets 10000; when the countdown crosses
		// zero, the connect bar is raised once with type "U02A".
		if(lRefreshTime>0)
		{
			lPressBabi=false;
			lRefreshTime -= RunV.gTimeElapsed;
			DataProcF.Draw_ConnectBar2(RunV.gTimeElapsed);
			if(lRefreshTime<=0)
			{
				DataProcF.gShowConnectBar=true;
				DataProcF.gConnectBarInterval=0;
				DataProcF.gConnectType="U02A";
			}
		}

		HorseInfoF.DisplaySystemInfo();
		if(New_ResultLogger.gInAppStatus!=0) InAppF.DrawInAppBox(RunV.gTimeElapsed);

		if(DataProcF.gShowConnectBar==false && MsgBoxF.gShowLoadingBar==false && MsgBoxF.gMessageMode==0 && InAppF.gBuyStatus==0 && lRefreshTime<=0)
		{
			// Input stays ignored until this hold has passed, for example 500 ms at 16 ms per
			// frame is about 32 frames.
			if (lPressHold>0) lPressHold-=RunV.gTimeElapsed;
			else
			{
				GUI.color = Color.white;
				// MouseDown returns false unless an in-app status is pending and the previous
				// MouseUp left isPress true, so MouseUp normally runs right after MouseDown on
				// every frame.
				if(MouseDown()==false) MouseUp();
				GUI.color = PubF.gDefaultColor;
			}
		}

		// Must stay last: every countdown above reads this value, and clearing it here keeps the
		// next frame from counting the same time twice.
		if(RunV.gTimeElapsed>0) RunV.gTimeElapsed=0;
	}

	public void Draw_Main()
	{
		// The background is drawn first so that the bars, labels and badges drawn after it stay on
		// top.
		PubF.DrawSimpleTexture(TexSH_buy_coins_bg,0,0);
		HorseInfoF.DrawLogoBar();
		HorseInfoF.DrawButtonBar();

		PubF.DrawText(LangF.gShopP1,12,123,200,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(LangF.gShopP2,12,212,200,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(LangF.gShopP3,12,301,200,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(LangF.gShopP4,12,390,200,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(LangF.gShopP5,12,479,200,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);

		PubF.DrawText("125" ,264,123,115,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText("300" ,264,212,115,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText("540" ,264,301,115,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText("1000",264,390,115,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText("5000",264,479,115,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);

		PubF.DrawText(LangF.gShopP1,433,123,200,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(LangF.gShopP2,433,212,200,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(LangF.gShopP3,433,301,200,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(LangF.gShopP4,433,390,200,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(LangF.gShopP5,433,479,200,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText("4"  ,684,123,115,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText("10" ,684,212,115,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText("20" ,684,301,115,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText("40" ,684,390,115,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText("180",684,479,115,50,TxtF.gFont_15_15_2,Color.white,PubF.gDefaultColor,4);

		PubF.DrawSimpleTexture(TexUD_btn_REFRESH,860,75);
		
		if(lStopBabi==false) PubF.DrawSimpleTexture(TexUD_btn_dollar_sign,860,141);

		// Draws x3 badges while the offer date is in the future, otherwise x2 badges when
		// gUserFirstReg is positive; both sets never show together.
		if(PubF.StrToDate(HorseInfoF.gOfferX3Time)>DateTime.Now)
		{
			PubF.DrawSimpleTexture(TexSH_x3,355,122);
			PubF.DrawSimpleTexture(TexSH_x3,355,211);
			PubF.DrawSimpleTexture(TexSH_x3,355,300);
			PubF.DrawSimpleTexture(TexSH_x3,355,389);
			PubF.DrawSimpleTexture(TexSH_x3,355,478);
			PubF.DrawSimpleTexture(TexSH_x3,778,122);
			PubF.DrawSimpleTexture(TexSH_x3,778,211);
			PubF.DrawSimpleTexture(TexSH_x3,778,300);
			PubF.DrawSimpleTexture(TexSH_x3,778,389);
			PubF.DrawSimpleTexture(TexSH_x3,778,478);
		} else if(HorseInfoF.gUserFirstReg>0)
		{
			PubF.DrawSimpleTexture(TexSH_x2,355,122);
			PubF.DrawSimpleTexture(TexSH_x2,355,211);
			PubF.DrawSimpleTexture(TexSH_x2,355,300);
			PubF.DrawSimpleTexture(TexSH_x2,355,389);
			PubF.DrawSimpleTexture(TexSH_x2,355,478);
			PubF.DrawSimpleTexture(TexSH_x2,778,122);
			PubF.DrawSimpleTexture(TexSH_x2,778,211);
			PubF.DrawSimpleTexture(TexSH_x2,778,300);
			PubF.DrawSimpleTexture(TexSH_x2,778,389);
			PubF.DrawSimpleTexture(TexSH_x2,778,478);
		}

		if(HorseInfoF.gUserFirstHorse==0)
			PubF.DrawTextWrap(TxtF.Shop_FirstHorse1,268,11,314,70,TxtF.gFont_11_11,Color.yellow,PubF.gDefaultColor,4);
		else if(PubF.StrToDate(HorseInfoF.gPEV_PayHorse_EndDate)>DateTime.Now && HorseInfoF.gPEV_PayHorse1>0 && HorseInfoF.gPEV_PayHorse2>0)
		{
			PubF.DrawText(TxtF.Shop_PayFreeHorse,15,8,826,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,4);
			PubF.DrawText(TxtF.Shop_CountDown+" "+PubF.TimeStrFromSec(HorseInfoF.gPEV_PayHorse_EndDate),15,30,826,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,4);
			// When getHorseValue(...,5) converts to "13", the gold-horse label is appended to that
			// line; otherwise the suffix is empty.
			string lS1=Convert.ToString(ComHorseF.getHorseValue(HorseInfoF.gPEV_PayHorse1,5));
			string lS2=Convert.ToString(ComHorseF.getHorseValue(HorseInfoF.gPEV_PayHorse2,5));
			if(lS1=="13")	lS1=" ("+TxtF.TXT_GoldHorse+")";
			else lS1="";
			if(lS2=="13")	lS2=" ("+TxtF.TXT_GoldHorse+")";
			else lS2="";
			PubF.DrawText(LangF.gShopP4+" "+TxtF.Shop_PayFreeHorse2+" "+ComHorseF.getHorseValue(HorseInfoF.gPEV_PayHorse1,PubF.gHorseArrID)+lS1,60,54,500,30,TxtF.gFont_11_11,Color.yellow,PubF.gDefaultColor,3);
			PubF.DrawText(LangF.gShopP5+" "+TxtF.Shop_PayFreeHorse2+" "+ComHorseF.getHorseValue(HorseInfoF.gPEV_PayHorse2,PubF.gHorseArrID)+lS2,460,54,500,30,TxtF.gFont_11_11,Color.yellow,PubF.gDefaultColor,3);
		}
	}

	public void Draw_ButtonShrink()
	{
		int lj;
		if (lSHKBack>0)  { PubF.DrawSimpleTexture(TexSH_back_button_light,863,14);	lSHKBack-=RunV.gTimeElapsed; }
		if (lSHKRefresh>0) { PubF.DrawSimpleTexture(TexSH_back_button_light,863,80);lSHKRefresh-=RunV.gTimeElapsed; }
		if (lSHKBabi>0) { PubF.DrawSimpleTexture(TexSH_back_button_light,863,146);	lSHKBabi-=RunV.gTimeElapsed; }
		// Row lj has its highlight at 110+(lj-1)*89, so lj 5 gives 466, matching the top of
		// ButBuyCredits[5].
		for(lj=1;lj<lSHKBuyCredits.Length;lj++)
		{
			if (lSHKBuyCredits[lj]>0)
			{
				PubF.DrawSimpleTexture(TexSH_buy_coins_btn_light,10,110+(lj-1)*89);	
				lSHKBuyCredits[lj]-=RunV.gTimeElapsed;
			}
		}
		for(lj=1;lj<lSHKBuyDiamand.Length;lj++)
		{
			if (lSHKBuyDiamand[lj]>0)
			{
				PubF.DrawSimpleTexture(TexSH_buy_coins_btn_light,430,110+(lj-1)*89);	
				lSHKBuyDiamand[lj]-=RunV.gTimeElapsed;
			}
		}
	}

	public void MouseUp()
	{
		Event lEvent 	= Event.current;
		lPressPos.x	= lEvent.mousePosition.x;
		lPressPos.y	= lEvent.mousePosition.y;
		lButtonUp	= false;
		// lButtonUp is true only on the frame in which the left button is released.
		if(Input.GetMouseButtonUp(0)) lButtonUp = true;
		else
		{
			// For device types 1 to 4 with nothing held, the position moves to -100,-100 so that
			// no rectangle is hit.
			if(PubF.gDeviceType>=1 && PubF.gDeviceType<=4 && !Input.GetMouseButton (0)){
				lPressPos.x=-100;
				lPressPos.y=-100;
			}
			PubF.gButUpLastStr="";
		}

		isPress=false;
		// A pending in-app result counts as already pressed, which blocks every button below.
		if(New_ResultLogger.gInAppStatus!=0)  isPress=true;
		// Each check is gated by isPress, so at most one button acts per release, in this order:
		// Back, Refresh, ButBabi, credits, diamonds.
		if(isPress==false && lButtonUp==true && PubF.isButtonUp(ButBack,lPressPos.x,lPressPos.y,"ButBack",RunV.gTimeElapsed))
		{	
			MsgBoxF.gShowLoadingBar=true;
			MsgBoxF.gLoadingScene =gBackScreen;
			SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
			isPress=true;
		}
		if(isPress==false && lButtonUp==true && PubF.isButtonUp(ButRefresh,lPressPos.x,lPressPos.y,"ButRefresh",RunV.gTimeElapsed))
		{
			// Starts the refresh countdown that OnGUI runs down and turns into a connect request.
			lRefreshTime = 8000;
			SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
			isPress=true;
		}
		if(isPress==false && lStopBabi==false && lButtonUp==true && PubF.isButtonUp(ButBabi,lPressPos.x,lPressPos.y,"ButBabi",RunV.gTimeElapsed))
		{
			lPressBabi=true;
			Application.OpenURL(PubF.gBabiLink);
			SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
			isPress=true;
		}
		if(isPress==false)
		{
			for(int li=1;li<ButBuyCredits.Length;li++)
			{
				 if(lButtonUp==true && PubF.isButtonUp(ButBuyCredits[li],lPressPos.x,lPressPos.y,"ButBuyCredits"+PubF.CStr(li),RunV.gTimeElapsed))
				{
					BuyProcessF.BuyItemPrepare(li);
					SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
					isPress=true;
					break;
				}
			}
		}
		if(isPress==false)
		{
			for(int li=1;li<ButBuyDiamand.Length;li++)
			{
				 if(lButtonUp==true && PubF.isButtonUp(ButBuyDiamand[li],lPressPos.x,lPressPos.y,"ButBuyDiamand"+PubF.CStr(li),RunV.gTimeElapsed))
				{
					// Diamond rows are offset by 5 so BuyItemPrepare receives one range: credits
					// are 1 to 5, and diamond row 2 becomes item 7.
					BuyProcessF.BuyItemPrepare(li+5);
					SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
					isPress=true;
					break;
				}
			}
		}
	}

	public bool MouseDown()
	{
		int lj;
		Event lEvent = Event.current;
		// The default off-screen position means that no button lights up when nothing is held.
		lPressPos.x	= -100;
		lPressPos.y	= -100;
		if(Input.GetMouseButton (0))
		{
			lPressPos.x	= lEvent.mousePosition.x;
			lPressPos.y	= lEvent.mousePosition.y;
		}
		else
		{
			PubF.gButLastStr="";
			PubF.gButInterval=0;
		}
		// While an in-app status is pending, no highlight is set and the previous isPress is
		// returned unchanged.
		if(New_ResultLogger.gInAppStatus!=0) return isPress;
		isPress=false;
		if(PubF.isButtonDown(ButBack,lPressPos.x,lPressPos.y))				lSHKBack=100;
		if(PubF.isButtonDown(ButRefresh,lPressPos.x,lPressPos.y))			lSHKRefresh=100;
		if(lStopBabi==false && PubF.isButtonDown(ButBabi,lPressPos.x,lPressPos.y)) lSHKBabi=100;
		// Back, Refresh and ButBabi are tested on their own, but within each row group the break
		// lights only the first row hit.
		for(lj=1;lj<ButBuyCredits.Length;lj++)
		{
			if (PubF.isButtonDown(ButBuyCredits[lj],lPressPos.x,lPressPos.y))
			{
				lSHKBuyCredits[lj]=100;
				break;
			}
		}
		for(lj=1;lj<ButBuyDiamand.Length;lj++)
		{
			if (PubF.isButtonDown(ButBuyDiamand[lj],lPressPos.x,lPressPos.y))
			{
				lSHKBuyDiamand[lj]=100;
				break;
			}
		}
		return isPress;
	}

	public void OnApplicationPause()
	{
		// Arms a refresh only if ButBabi was used before the app lost focus.
		if(lPressBabi==true) lRefreshTime=10000;
	}
	
	public void OnApplicationQuit()
	{
		if(lPressBabi==true) lRefreshTime=10000;
	}
	public void Main () { }
}
