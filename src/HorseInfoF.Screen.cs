using System;
using UnityEngine;

public partial class HorseInfoF : MonoBehaviour
{
	public	bool	lButtonUp;
	public	Vector2	lPressPos=new Vector2();
	public	bool	isPress;
	public	float	lPressHold=500;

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
	public	Rect[]	ButHorseListRow=new Rect[11];
	public	Rect	ButTrainNormal=new Rect();
	public	Rect	ButTrainSpecial=new Rect();
	public	Rect[]	ButTrainItem=new Rect[7];
	public	Rect[]	ButEquipItem=new Rect[5];
	public	Rect	ButPaidSpec=new Rect();
	public	Rect[]	ButPaidYes=new Rect[4];
	public	Rect[]	ButPaidNo=new Rect[4];
	public	Rect	ButFlagLeft=new Rect();
	public	Rect	ButFlagRight=new Rect();
	public	Rect	ButFlagConfirm=new Rect();
	public	Rect	ButSetupSD=new Rect();
	public	Rect	ButSetupHD=new Rect();

	/// <summary>
	/// Rows of the horse list on one page; page up and down move gListStartNo by this many.
	/// </summary>
	public	const	int	HorseListRows=10;

	/// <summary>
	/// Training numbers shown in the Train panel rows, one list for each tab; 0 leaves the row empty.
	/// </summary>
	public	int[]	lTrainNormalList=new int[] {0,1,6,4,7,8,9};
	public	int[]	lTrainSpecialList=new int[] {0,10,11,12,0,0,0};
	public	int		lTrainTab;

	/// <summary>
	/// Seconds each training takes, by training number.
	/// </summary>
	public	int[]	lTrainSecond=new int[] {0,30,30,30,30,30,60,60,60,60,90,90,90,30,30,30,30,30,30};

	public	bool	lShowHorseList;
	public	bool	lShowUserRecord;
	public	bool	lShowSetup;
	public	bool	lShowKeyboard;
	public	TouchScreenKeyboard	lKeyboard;
	public	string	InputHorseName=string.Empty;
	public	bool	lSelectRetire;
	public	bool	lSelectFlag;

	public virtual void Start()
	{
		// ChangeHorseAction plays the horse sounds on channel 1.
		SoundF.Prepare_AudioChannel(2);
		SoundF.Prepare_PubSound();
		Init_Button();
		Prepare_TrainingHorse();
		LoadPrivateTexture();
		if(LogoScrF.gHorseInfoFirstLoad==true)
		{
			getSetting();
			ChangeLang();
			getSecurityInfo();
			getSystemInfo();
			getUserInfo();
			getUserRecordStr();
			for(int li=1;li<gNoofRaceRecord;li++)
			{
				getUserRecord(li);
				getUserJRecord(li);
			}
			for(int li=1;li<=gUserNoofHorse;li++) getHorseInfo(li);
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
		if(gUserNoofHorse>0 && (gCurHORNo<1 || gCurHORNo>gUserNoofHorse)) ChangeCurHORNo(1);
		else if(gUserNoofHorse<=0) ChangeCurHORNo(0);
		getTrainerMsg();
		getWinCupList();
		CalHorseListStartNo();
		gHorseChamp=CheckHorseChamp(gCurHORNo);
		ChangePaidTrainButton();
		gHorseAnimationStop=true;
		MsgBoxF.gShowLoadingBar=false;

		if(LogoScrF.gHorseInfoFirstLoad==true)
		{
			LogoScrF.gHorseInfoFirstLoad=false;
			DataProcF.gShowConnectBar=true;
			DataProcF.gConnectBarInterval=0;
			DataProcF.gConnectType="U01";
		}
	}

	public virtual void Init_Button()
	{
		int li;
		Input.ResetInputAxes();
		Input.multiTouchEnabled	= false;
		PubF.gButLastStr	= "";
		PubF.gButInterval	= 0;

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
	}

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
		for(li=1;li<TexHorseObj.Length;li++) TexHorseObj[li] = (Texture2D)Resources.Load("Object_0"+PubF.Right("0"+li,2));
		for(li=0;li<TexHorseClothNo.Length;li++) TexHorseClothNo[li] = (Texture2D)Resources.Load("Cloth_No"+li);
		TexHorseCloth						= (Texture2D)Resources.Load("Cloth_02");
		TexHorse_Shadow						= (Texture2D)Resources.Load("Horse_Shadow1");
		Textrainer							= (Texture2D)Resources.Load("trainer");
	}

	public virtual void Update()
	{
		RunV.gTimeElapsed += Time.deltaTime * 1000;

		Prepare_UserShirtTexture();
		ChangeHorseAction();
		TrainingProcess();

		if(InAppF.gBuyStatus==4 && DataProcF.gShowConnectBar==false)
		{
			InAppF.gPaymentConfirm=0;
			BuyProcessF.ConfirmPayment();
			InAppF.gBuyWaitRefresh=8000;
			InAppF.gBuyWaitTime=0;
		}
		else if(InAppF.gBuyStatus==6 && DataProcF.gShowConnectBar==false)
		{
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
		if(New_ResultLogger.gInAppStatus!=0) BuyProcessF.PurchaseFinished();
	}

	public virtual void OnGUI()
	{
		if(DataProcF.gShowConnectBar==true || MsgBoxF.gShowLoadingBar==true || New_ResultLogger.gInAppStatus!=0
			|| InAppF.gBuyStatus>0) PubF.gDefaultColor = new Color(0.3f,0.3f,0.3f,1);
		else PubF.gDefaultColor = Color.white;

		GUI.color = PubF.gDefaultColor;
		Draw_Main();
		Draw_Button();
		Draw_Stable();
		Draw_Credits();
		Draw_ButtonShrink();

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
		if(InAppF.gBuyStatus==5 || InAppF.gBuyStatus==6)
			if(InAppF.gBuyWaitRefresh>0)
				DataProcF.Draw_ConnectBar2(RunV.gTimeElapsed);
		GUI.color = PubF.gDefaultColor;

		DisplaySystemInfo();
		if(New_ResultLogger.gInAppStatus!=0) InAppF.DrawInAppBox(RunV.gTimeElapsed);

		if(lShowKeyboard==true) InputHorseNameProcess();

		if(DataProcF.gShowConnectBar==false && MsgBoxF.gShowLoadingBar==false && MsgBoxF.gMessageMode==0
			&& New_ResultLogger.gInAppStatus==0 && InAppF.gBuyStatus==0 && lShowKeyboard==false)
		{
			if(lPressHold>0) lPressHold-=RunV.gTimeElapsed;
			else
			{
				GUI.color = Color.white;
				if(MouseDown()==false) MouseUp();
				GUI.color = PubF.gDefaultColor;
			}
		}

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

	public virtual bool isHorseReady()
	{
		return gUserNoofHorse>0 && gHORCurTrain[gCurHORNo]==0;
	}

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

			if(gHORCurTrain[gCurHORNo]>0) Display_TrainInfo();
			else
			{
				PubF.DrawText(gTrainerMsg[0],20,500,500,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
				PubF.DrawText(gTrainerMsg[1],20,530,500,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
			}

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
		}
		if(lShowUserRecord==true) Draw_UserRecord();
		if(lShowSetup==true) Draw_Setup();

		if(gUserLOCID==0)
		{
			InitFlag();
			if(isFlagScreen()) Draw_Flag();
		}
	}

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
		if(gHORSex[c]=="F") PubF.DrawText(TxtF.TXT_SexF,96,309,55,26,TxtF.gFont_1_1,Color.white,PubF.gDefaultColor,4);
		else PubF.DrawText(TxtF.TXT_SexM,96,309,55,26,TxtF.gFont_1_1,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(PubF.CStr(gHORWeight[c]),244,309,83,26,TxtF.gFont_1_1_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(PubF.CStr(gHORAge[c]),96,345,55,26,TxtF.gFont_1_1_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(PubF.CStr(gHORPoint[c]),244,345,83,26,TxtF.gFont_1_1_2,Color.white,PubF.gDefaultColor,4);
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
		PubF.DrawText(PubF.CStr(gHORFirst[c])+"-"+PubF.CStr(gHORSecond[c])+"-"+PubF.CStr(gHORThird[c])+"-"+PubF.CStr(gHORFourth[c])+"-"+PubF.CStr(gHORLost[c]),158,528,167,26,TxtF.gFont_1_1_2,Color.white,PubF.gDefaultColor,4);
	}

	public virtual int[] getTrainList()
	{
		if(lTrainTab==0) return lTrainNormalList;
		int[] lList=(int[])lTrainSpecialList.Clone();
		// The horse's special feed (getSpecialTrain) takes the first free row of this tab.
		int lSpecial=getSpecialTrain(gHORSpecialTrain[gCurHORNo]);
		if(lSpecial>0)
			for(int li=1;li<lList.Length;li++) if(lList[li]==0) { lList[li]=lSpecial; break; }
		return lList;
	}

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

	public virtual void Draw_TrainPanel()
	{
		int li;
		int[] lList=getTrainList();
		PubF.DrawText(TxtF.BTN_NormalTrain,16,84,140,46,TxtF.gFont_11_11,(lTrainTab==0)?Color.yellow:Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(TxtF.BTN_SpecialTrain,160,84,140,46,TxtF.gFont_11_11,(lTrainTab==1)?Color.yellow:Color.white,PubF.gDefaultColor,4);
		for(li=1;li<lList.Length && li<ButTrainItem.Length;li++)
		{
			if(lList[li]>0)
			{
				PubF.DrawText(getTrainName(lList[li]),26,135+(li-1)*73,200,35,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
				PubF.DrawText(PubF.CStr(TrainF.gTRHCredit[lList[li]]),226,135+(li-1)*73,80,35,TxtF.gFont_11_11,Color.yellow,PubF.gDefaultColor,4);
				PubF.DrawText(PubF.CStr(lTrainSecond[lList[li]]),226,170+(li-1)*73,80,30,TxtF.gFont_08_08,Color.white,PubF.gDefaultColor,4);
			}
		}
	}

	public virtual void Draw_EquipPanel()
	{
		int c=gCurHORNo;
		Draw_EquipRow("A",gHORHA[c],gHORItemALevel[c],getItemCredits(1),84);
		Draw_EquipRow("B",gHORHB[c],gHORItemBLevel[c],getItemCredits(2),203);
		Draw_EquipRow("C",gHORHC[c],gHORItemCLevel[c],getItemCredits(3),321);
		Draw_EquipRow("D",gHORHD[c],gHORItemDLevel[c],getItemCredits(4),440);
	}

	public virtual void Draw_EquipRow(string lName, int lLevel, int lMaxLevel, string lCredits, int lTop)
	{
		PubF.DrawText(lName,24,lTop+10,60,40,TxtF.gFont_14_14,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(PubF.CStr(lLevel)+" / "+PubF.CStr(lMaxLevel),84,lTop+10,120,40,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(lCredits,204,lTop+10,100,40,TxtF.gFont_11_11,Color.yellow,PubF.gDefaultColor,4);
	}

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
		PubF.DrawText("G1 "+PubF.CStr(gUserG1)+"  G2 "+PubF.CStr(gUserG2)+"  G3 "+PubF.CStr(gUserG3),20,285,500,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);

		PubF.DrawText(TxtF.TXT_JockeyRecord,20,335,300,30,TxtF.gFont_11_11,Color.yellow,PubF.gDefaultColor,3);
		PubF.DrawText(TxtF.TXT_Rank+" "+PubF.CStr(gUserJRank),20,370,300,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText(PubF.CStr(gUserJINT)+"  "+PubF.CStr(gUserJFirst)+"-"+PubF.CStr(gUserJSecond)+"-"+PubF.CStr(gUserJThird)+"-"+PubF.CStr(gUserJLost),20,405,500,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
		PubF.DrawText("G1 "+PubF.CStr(gUserJG1)+"  G2 "+PubF.CStr(gUserJG2)+"  G3 "+PubF.CStr(gUserJG3),20,440,500,30,TxtF.gFont_11_11,Color.white,PubF.gDefaultColor,3);
	}

	public virtual void Draw_Setup()
	{
		PubF.DrawText(TxtF.BTN_SD,16,135,140,60,TxtF.gFont_11_11,(PubF.gDisplayLevel==0)?Color.yellow:Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(TxtF.BTN_HD,160,135,140,60,TxtF.gFont_11_11,(PubF.gDisplayLevel==1)?Color.yellow:Color.white,PubF.gDefaultColor,4);
	}

	public virtual void Draw_Flag()
	{
		PubF.DrawText(TxtF.TXT_SelectRegion,221,180,500,50,TxtF.gFont_14_14,Color.yellow,PubF.gDefaultColor,4);
		PubF.DrawName(lFlagName[lStartFlagNo+1],321,276,300,50,5,Color.white,PubF.gDefaultColor,4);
		int lLang=getLocationLang(lStartFlagNo+1);
		if(lLang>0 && lLang<TxtF.TXT_DisplayLangOnly.Length)
			PubF.DrawName(TxtF.TXT_DisplayLangOnly[lLang],221,440,500,40,5,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(TxtF.BTN_Confirm,378,359,200,70,TxtF.gFont_14_14,Color.white,PubF.gDefaultColor,4);
	}

	public static void Draw_Credits()
	{
		PubF.DrawText(PubF.CStr(gCoin),861,480,93,35,TxtF.gFont_1_1_2,Color.white,PubF.gDefaultColor,4);
		PubF.DrawText(PubF.CStr(gCredits),861,530,93,35,TxtF.gFont_1_1_2,Color.yellow,PubF.gDefaultColor,4);
	}

	public static void DisplaySystemInfo()
	{
		PubF.DrawText("ver. "+PubF.gVersion,861,610,93,25,TxtF.gFont_08_08,Color.white,PubF.gDefaultColor,4);
	}

	/// <summary>
	/// Puts gListStartNo on the first row of the page that holds gCurHORNo.
	/// </summary>
	public static void CalHorseListStartNo()
	{
		if(gCurHORNo<1) gListStartNo=1;
		else gListStartNo=((gCurHORNo-1)/HorseListRows)*HorseListRows+1;
	}

	public virtual void CloseAllPanels()
	{
		gHorseDetailClose=true;
		gHorseTrainClose=true;
		gHorseEquipClose=true;
		lShowUserRecord=false;
		lShowSetup=false;
	}

	public virtual void StartRace()
	{
		RunF.PrepareRace();
		MsgBoxF.gShowLoadingBar=true;
		MsgBoxF.gLoadingScene="Race";
	}

	public virtual void ChooseTraining(int lTrnNo)
	{
		int c=gCurHORNo;
		TrainingStart(c,lTrnNo,lTrainSecond[lTrnNo]);
		// TrainingStart sets gHORCurTrain only when the credits cover the cost.
		if(gHORCurTrain[c]==lTrnNo)
		{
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

	public virtual void ChangeFlag(int lStep)
	{
		int lCount=0;
		for(int li=1;li<lFlagName.Length;li++) if(!string.IsNullOrEmpty(lFlagName[li])) lCount=li;
		lStartFlagNo=lStartFlagNo+lStep;
		if(lStartFlagNo<0) lStartFlagNo=lCount-1;
		if(lStartFlagNo>lCount-1) lStartFlagNo=0;
		PubF.gLang=getLocationLang(lStartFlagNo+1);
		ChangeLang();
	}

	/// <summary>
	/// Polled while the keyboard is up; when it closes the typed name is saved on the
	/// current horse.
	/// </summary>
	public virtual void InputHorseNameProcess()
	{
		if(lKeyboard==null) { lShowKeyboard=false; return; }
		if(lKeyboard.done || !lKeyboard.active)
		{
			InputHorseName=lKeyboard.text;
			lShowKeyboard=false;
			if(InputHorseName!=string.Empty && gUserNoofHorse>0)
			{
				getHorseFromCheckStr(gCurHORNo);
				gHORName[gCurHORNo]=InputHorseName;
				SaveHorseInfo(gCurHORNo);
				ReEncodeData();
				SaveSecurityInfo();
				SaveSystemInfo();
				DataSave();
			}
			lPressHold=500;
		}
		else
		{
			InputHorseName=lKeyboard.text;
			PubF.DrawName(InputHorseName,455,14,145,40,3,Color.white,PubF.gDefaultColor,4);
		}
	}

	public virtual bool MouseDown()
	{
		int lj;
		Event lEvent = Event.current;
		lPressPos.x	= -100;
		lPressPos.y	= -100;
		if(Input.GetMouseButton(0))
		{
			lPressPos.x	= lEvent.mousePosition.x;
			lPressPos.y	= lEvent.mousePosition.y;
		}
		else
		{
			PubF.gButLastStr="";
			PubF.gButInterval=0;
		}
		isPress=false;

		if(isFlagScreen())
		{
			if(PubF.isButtonDown(ButFlagLeft,lPressPos.x,lPressPos.y))		lSHKFlagLeft=100;
			if(PubF.isButtonDown(ButFlagRight,lPressPos.x,lPressPos.y))		lSHKFlagRight=100;
			if(PubF.isButtonDown(ButFlagConfirm,lPressPos.x,lPressPos.y))	lSHKFlagConfirm=100;
			return isPress;
		}
		if(gPaidTrainScreen>0 && gPaidTrainScreen<ButPaidYes.Length)
		{
			if(PubF.isButtonDown(ButPaidYes[gPaidTrainScreen],lPressPos.x,lPressPos.y))	lSHKPaidYes=100;
			if(PubF.isButtonDown(ButPaidNo[gPaidTrainScreen],lPressPos.x,lPressPos.y))		lSHKPaidNo=100;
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
				int[] lList=getTrainList();
				for(lj=1;lj<ButTrainItem.Length && lj<lSHKTrainItem.Length && lj<lList.Length;lj++)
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
			if(PubF.gDeviceType>=1 && PubF.gDeviceType<=4 && !Input.GetMouseButton(0))
			{
				lPressPos.x=-100;
				lPressPos.y=-100;
			}
			PubF.gButUpLastStr="";
		}
		isPress=false;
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
		if(gPaidTrainScreen>0 && gPaidTrainScreen<ButPaidYes.Length)
		{
			if(isPress==false && PubF.isButtonUp(ButPaidYes[gPaidTrainScreen],lPressPos.x,lPressPos.y,"ButPaidYes",RunV.gTimeElapsed))
			{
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

		if(isPress==false && PubF.isButtonUp(ButUserRecord,lPressPos.x,lPressPos.y,"ButUserRecord",RunV.gTimeElapsed))
		{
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
			if(isPress==false && PubF.isButtonUp(ButRace,lPressPos.x,lPressPos.y,"ButRace",RunV.gTimeElapsed))
			{
				StartRace();
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			if(isPress==false && PubF.isButtonUp(ButHorseDetail,lPressPos.x,lPressPos.y,"ButHorseDetail",RunV.gTimeElapsed))
			{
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

		if(gUserNoofHorse<=0) return;

		if(isPress==false && PubF.isButtonUp(ButChangeName,lPressPos.x,lPressPos.y,"ButChangeName",RunV.gTimeElapsed))
		{
			InputHorseName=gHORName[gCurHORNo];
			lKeyboard=TouchScreenKeyboard.Open(InputHorseName,TouchScreenKeyboardType.Default);
			lShowKeyboard=true;
			SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
			isPress=true;
		}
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
			if(isPress==false && gListStartNo>1 && PubF.isButtonUp(ButHorsePageUp,lPressPos.x,lPressPos.y,"ButHorsePageUp",RunV.gTimeElapsed))
			{
				gListStartNo=gListStartNo-HorseListRows;
				if(gListStartNo<1) gListStartNo=1;
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
			if(isPress==false && gListStartNo+HorseListRows<=gUserNoofHorse && PubF.isButtonUp(ButHorsePageDown,lPressPos.x,lPressPos.y,"ButHorsePageDown",RunV.gTimeElapsed))
			{
				gListStartNo=gListStartNo+HorseListRows;
				SoundF.SoundPlay(0,SoundF.AudBETSelect,1,false);
				isPress=true;
			}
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
				for(li=1;li<ButTrainItem.Length && li<lList.Length;li++)
				{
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
