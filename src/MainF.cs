using UnityEngine;
using System;

[Serializable]
public partial class MainF : MonoBehaviour {

	public bool lGateHide;
	[NonSerialized]
	public static bool gResultFinish;
	public Vector3[] lHorsePos;
	public Vector3[] lHorseRot;
	public Vector3[] lHorseCamRot;
	public float[] lHorseLRRotY;
	public float[] lHorseLRRotZ;
	public float[] lHorseLRBoomMoveZ;
	public float[] lHorseLRBoomZ;
	public Vector3 lGatePos;
	public int lScreenUpDownMove;
	public float lScreenUpDown;
	public int lRunViewerFocusHorse;
	public int lRunCountDownFlag;
	public float lRunInterval;
	public float lRunReplyInterval;
	public float lGateDelateCount;
	public bool lGateDelateOK;
	public bool lGateOpen;
	public float lGateMovePosX;
	public float lGateHitPosX;
	public float lGateMoveInterval;
	public float lGateResultInterval;
	public float lGateStartLeftLight;
	public float lGateResultPer;
	public int lGateControlLeft;
	public int lGateControlTop;
	public int lGatePerfectMoveUpDown;
	public float lGatePerfectMoveTop;
	public float lRunCurCamMove;
	public float lRunCamMove;
	public float lRunCamRotY;
	public float lRunCamPosX;
	public bool lGetOnlineValue;
	public int[] lMinimapOnFireNo;
	public float[] lMinimapOnFireInterval;		
	
	//Sound
	public Vector3 lOrigin1;
	public Vector3 lOrigin2;
	public Vector3 lOrigin3;
	public Vector3 lOrigin4;
	public int lLastPeopleSoundHorNo;
	public float lLastPeopleSoundVolume;
	public float lLastPeopleSoundVolume2;
	public float lLastPeopleSoundUpDown;
	public int lRunningSoundUpDown;
	public float lRunningSoundVolume;
	public float lRunningHorseRunUpDown;
	public float lRunningHorseRunVolume;
	public int lLastPeopleRandomSound;
	public float lLastPeopleRandomInterval;
	
	//Camera Control
	public float lCCTempHor;
	public float lCCTempVer;
	public bool lCCCamStop;
	public bool lCCSpecialCam;
	public int lCCHorSortNo;
	public Vector3 lCCCamPosVector;
	public Vector3 lCCOldPos;
	public Vector3 lCCOldLookAt;
	public Vector3 lCCNewPos;
	public Vector3 lCCNewLookAt;
	public float lCCHorVer;
	public int lCCOldStatus;
	public int lCCStatus;
	public float lCCSecond;
	public float lCCDistance;
	public float lCCCurDistance;
	public float lCCFlagDistance;
	public Vector3 lCCAdj;
	public Vector3 lCCCurAdj;
	public Vector3 lCCFlagAdj;
	public Vector3 lCCLookAtAdj;
	public Vector3 lCCLookAtCurAdj;
	public Vector3 lCCLookAtFlagAdj;
	public float lCCViewFrustum;
	public float lCCCurViewFrustum;
	public float lCCFlagViewFrustum;	
	
	//400m switch
	public float lLast400CamMove;
	
	//System Control
	public int lControlHorseCamNo;
	public string lTempAction;
	public float lSpAddSpeed;
	public bool lisRound;
	public bool lWinAction;
	
	public bool lResultScreen;
	
	//iphone control display
	public float liphone_iconAngle;
	public int liphone_iconLR;
	
	//Power, SP Bar
	public float lPowerLevel;
	public float lAPLevel;
	public float lAPCurLevel;
	public float lSPLevel;
	public float lSPCurLevel;
	
	//Button
	public Rect ButUp;
	public Rect ButDown;
	public Rect ButLeft;
	public Rect ButRight;
	public Rect ButGateControl; //12-12-2013
	public Rect ButLast400;
	public Rect ButCloseResult;
	public Rect ButChange;
	public float lSHKLast400;
	public float lSHKCloseResult;
	public float lSHKChange;
	
	//ControlButton
	public Rect lButtonUpRect;
	public Rect lButtonDownRect;
	public Rect lButtonLeftRect;
	public Rect lButtonRightRect;
	public float lButtonUpInterval;
	public float lButtonDownInterval;
	public float lButtonLeftInterval;
	public float lButtonRightInterval;
	public float lHitTragetInterval;
	public float lLeftRightButtonShowInterval;
	public int lLeftRightButtonShow;
	public float lLRClickButtonChangeInterval;
	public int lLRClickButtonChange;
	
	//Button Press
	public float lPressHold;
	public bool lButtonUp;
	public Vector2 lPressPos;
	public bool isPress; 
	
	//Other
	public float lPlayWhipInterval;	
	
	//Texture	
	public GameObject[] ObjHorseShadow;
	public Texture2D[] TexHorse;
	public Texture2D[] TexHorseHair;
	public Texture2D[] TexJockey;
	public Texture2D lTexShirtBG;
	public Texture2D lTexCap0;
	public Texture2D lTexBody0;
	public Texture2D lTexSleeve0;
	public Texture2D lTexTempCap;
	public Texture2D lTexTempBody;
	public Texture2D lTexTempSleeve;
	public Texture2D TexHorse_Shadow;
	public Texture2D lHorseBody;
	public Texture2D lHorseCloth;
	public Texture2D lHorseClothNo;
	public Texture2D lHorseObj;
	public Texture2D lHorseHair;
	public GameObject ObjLugger_W_Race1000;
	public GameObject ObjLugger_W_Race1800;
	public Texture TexRA_btn_fast;
	public Texture TexRA_btn_slow;
	public Texture TexRA_btn_left;
	public Texture TexRA_btn_right;
	public Texture TexRA_touch_ripple01_s;
	public Texture TexRA_touch_ripple02;
	public Texture TexRA_btn_whip_L;
	public Texture TexRA_btn_whip_R;
	public Texture TexRA_iphone_icon;
	public Texture TexRD_icon;
	public Texture TexMM_BG;
	public Texture TexMM_CPU;
	public Texture[] TexMM_Distance;
	public Texture TexMM_Line;
	public Texture TexMM_Mine;
	public Texture[] TexMM_No;
	public Texture[] TexMM_OnFireA;
	public Texture[] TexMM_OnFireB;
	public Texture[] TexMM_OnFireC;
	public Texture TexMM_OtherP;
	public Texture TexSP_good;
	public Texture TexSP_good_light;
	public Texture TexSP_MAX;
	public Texture TexSP_SP_bar;
	public Texture TexSP_SP_bg;
	public Texture TexSP_ST_bar;
	public Texture TexSP_ST_bg;
	public Texture[] TexSP_TooFast_Animat;
	public Texture[] TexSP_TooSlow_Animat;
	public Texture TexGO_ReadyStartBG;
	public Texture TexGO_ReadyStartBG2;
	public Texture TexGO_LogoBar_Light;
	public Texture TexGO_TragetHit_Bad;
	public Texture TexGO_TragetHit_Good;
	public Texture TexGO_TragetHit_Great;
	public Texture TexGO_TragetHit_Perfect;
	public Texture[] TexGO_TragetLine_Light;
	public Texture TexGO_btn_stop;
	public Texture TexGO_btn_Stopword;
	public Texture TexGO_last_m_box;
	public Texture TexGO_last_m_box_light;
	public Texture TexGO_Perfect;
	public Texture TexGO_ReadyStart_up;
	public Texture TexGO_ReadyStart_down;
	public Texture TexCD_2;
	public Texture TexCD_3;
	public Texture TexCD_4;
	public Texture TexCD_5;
	public Texture TexCD_go;
	public Texture TexRB_CPU;
	public Texture TexRB_Me;
	public Texture TexRB_Other;
	public Texture[] TexRB_no;
	public Texture TexRS_back_light;
	public Texture TexRS_bar1;
	public Texture TexRS_photo_cover;
	public Texture TexRS_result_bg1;
	public Texture TexRS_result_bg2;
	public Texture TexRS_result_bg3;
	public Texture TexRS_result_bar;
	public Texture TexRS_result_bar_red;
	public Texture TexRS_WIN_sign;
	public Texture TexRS_new_record;
	public Texture TexRS_new_record_light;
	public Texture TexTR_arrow_down;
	public Texture TexTR_arrow_up;
	public Texture TexSH_x2;
	public Texture TexRD_change_btn;
	public Texture TexRD_change_btn_light;
	
	//Run Horse
	public GameObject[] gRunHorse;
	public GameObject[] gRunJockey;
	public GameObject[] gRunHorseRenderer;
	public GameObject[] gRunJockeyRenderer;
	public GameObject gGateObject;
	public bool lLast400;
	public float lGryoCenter;
	public float lSpeedShrink;
	
	//photo
	public bool lTakePhoto;
	public RenderTexture TexPhoto;
	
	//Sound
	public AudioClip AudHorseRun;
	public AudioClip AudRacingStart;
	public AudioClip AudStandOpen;
	public AudioClip AudRunningBG;
	public AudioClip AudPeopleBG;
	public AudioClip AudDing;
	public AudioClip Audwhip1;
		
	//other
	public string lHorseChange;
	
	//Server Upload / Download		
	public int lOldHORPoint;
	public int lWinCredits;
	[NonSerialized]
	public static int gWinActualCredits;
	public int lSaveRecordTime;
	public bool lSendResultToServer;
	[NonSerialized]
	public static int gSendTry5Time;
	public bool lDisplayJockey;
	[NonSerialized]
	public static int gHaveCreditsX2;
	public string lTotalTimeStr = string.Empty;
	
	//Show Ad Variable
	public bool lUserAdv;
	
	//Adv view start Time
	public bool gAdvViewStartCount;
	public DateTime gAdvViewStartTime;
	public long gAdvViewNoofSec;
	public bool gSendTCP;
	
	//Result
	[NonSerialized]
	public static string gWinHorseResultList = string.Empty;
	[NonSerialized]
	public static string gWinHorseResultTime = string.Empty;
	
	/// <summary>
	/// Per-horse arrays get gNoofRacingHorse + 1 slots so they can be indexed from 1. With 8
	/// horses, that means length 9 and indices 1 to 8.
	/// </summary>
	public MainF (){
		lHorsePos = new Vector3[RunV.gNoofRacingHorse + 1];
		lHorseRot = new Vector3[RunV.gNoofRacingHorse + 1];
		lHorseCamRot = new Vector3[RunV.gNoofRacingHorse + 1];
		lHorseLRRotY = new float[RunV.gNoofRacingHorse + 1];
		lHorseLRRotZ = new float[RunV.gNoofRacingHorse + 1];
		lHorseLRBoomMoveZ = new float[RunV.gNoofRacingHorse + 1];
		lHorseLRBoomZ = new float[RunV.gNoofRacingHorse + 1];

		// lGateControlTop is set to 100 here but is overwritten with 200 in Init_Variable.
		lGateMovePosX = 312;
		lGateMoveInterval = 0.3f;
		lGateControlLeft = 264;
		lGateControlTop = 100;
		// The minimap and on-fire arrays have a fixed length of 9, so they are valid for indices 0
		// to 8 only.
		lMinimapOnFireNo = new int[9];
		lMinimapOnFireInterval = new float[9];
		lTempAction=string.Empty;
		
		ObjHorseShadow = new GameObject[RunV.gNoofRacingHorse + 1];
		TexHorse = new Texture2D[RunV.gNoofRacingHorse + 1];
		TexHorseHair = new Texture2D[RunV.gNoofRacingHorse + 1];
		TexJockey = new Texture2D[RunV.gNoofRacingHorse + 1];
		// This array holds 14 distance marker textures.
		TexMM_Distance = new Texture[14];
		TexMM_No = new Texture[9];
		TexMM_OnFireA = new Texture[9];
		TexMM_OnFireB = new Texture[9];
		TexMM_OnFireC = new Texture[9];
		TexSP_TooFast_Animat = new Texture[5];
		TexSP_TooSlow_Animat = new Texture[5];
		TexGO_TragetLine_Light = new Texture[5];
		TexRB_no = new Texture[9];
		lHorseChange = string.Empty;
		lTotalTimeStr = string.Empty;
		
		gRunHorse = new GameObject[RunV.gNoofRacingHorse + 1];
		gRunJockey = new GameObject[RunV.gNoofRacingHorse + 1];
		gRunHorseRenderer = new GameObject[RunV.gNoofRacingHorse + 1];
		gRunJockeyRenderer = new GameObject[RunV.gNoofRacingHorse + 1];
	}
	
	#region "Initialize"
	/// <summary>
	/// Level 0 is the low display setting. It removes some scenery objects and switches the
	/// remaining track materials to unlit shaders. Every path must exist in the scene, because each
	/// Find result is used without a check.
	/// </summary>
	public virtual void SetDisplayLevel ()
	{
		if (PubF.gDisplayLevel == 0){
			Destroy(GameObject.Find("FootHole"));
			Destroy(GameObject.Find("PlayGround_HK_SaiTin_Building/Box3583"));
			Destroy(GameObject.Find("PlayGround_HK_SaiTin_Building/WindowsHouse01"));
			Destroy(GameObject.Find("PlayGround_HK_SaiTin_Building/OutsideBdg_whiteplant1"));
			Destroy(GameObject.Find("PlayGround_HK_SaiTin_Building/OutsideBdg_whiteplant2"));
			
			GameObject.Find("PlayGround_HK_SaiTin_Building/BleachersStartPoint01").GetComponent<Renderer>().materials[0].shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_Building/BleachersStartPoint01").GetComponent<Renderer>().materials[1].shader = Shader.Find("Unlit/Transparent");
			GameObject.Find("PlayGround_HK_SaiTin_Building/BleachersStartPoint01").GetComponent<Renderer>().materials[2].shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_Building/BleachersStartPoint01").GetComponent<Renderer>().materials[3].shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_Building/BleachersStartPoint01").GetComponent<Renderer>().materials[4].shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_Building/Box09").GetComponent<Renderer>().material.shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_Building/Box10").GetComponent<Renderer>().materials[0].shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_Building/Box10").GetComponent<Renderer>().materials[1].shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_Building/Box13").GetComponent<Renderer>().materials[0].shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_Building/Box13").GetComponent<Renderer>().materials[1].shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_Building/Box3583").GetComponent<Renderer>().materials[0].shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_Building/Box3583").GetComponent<Renderer>().materials[1].shader = Shader.Find("Unlit/Transparent");
			GameObject.Find("PlayGround_HK_SaiTin_Building/Box3585").GetComponent<Renderer>().materials[0].shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_Building/Box3585").GetComponent<Renderer>().materials[1].shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_Building/Object05").GetComponent<Renderer>().materials[0].shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_Building/Object05").GetComponent<Renderer>().materials[1].shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_Building/Object06").GetComponent<Renderer>().material.shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_Building/TV07").GetComponent<Renderer>().material.shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_Building/WindowsHouse01").GetComponent<Renderer>().material.shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_OutsideGround/OutSideGround02").GetComponent<Renderer>().materials[0].shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_OutsideGround/OutSideGround02").GetComponent<Renderer>().materials[1].shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_Track/Lugger_W_Race1000").GetComponent<Renderer>().material.shader = Shader.Find("Unlit/Texture");
			GameObject.Find("PlayGround_HK_SaiTin_Track/Lugger_W_Race1800").GetComponent<Renderer>().material.shader = Shader.Find("Unlit/Texture");
		};		
		
		// The finish-post objects sit under different parents depending on gRacLand. For value 1
		// they are on the track, and otherwise under the dirt group.
		if (RunV.gRacLand == 1){
			GameObject.Find("PlayGround_HK_SaiTin_Track/WinPointOBJ_share/WinPointObj_A").GetComponent<Renderer>().materials[0].shader = Shader.Find("Unlit/Transparent");
			GameObject.Find("PlayGround_HK_SaiTin_Track/WinPointOBJ_share/WinPointOBJ_BFlower").GetComponent<Renderer>().material.shader = Shader.Find("Unlit/Transparent");
		} else {			
			GameObject.Find("WinPointOBJ_share_Dirt/WinPointObj_A").GetComponent<Renderer>().materials[0].shader = Shader.Find("Unlit/Transparent");
			GameObject.Find("WinPointOBJ_share_Dirt/WinPointOBJ_BFlower").GetComponent<Renderer>().material.shader = Shader.Find("Unlit/Transparent");
		};
	}

	public virtual void Start(){
		ShatinScr_Start();
		
		// This is cleared before any loading so Update does not render a half-built scene.
		RunV.gRacStatus=0;

		AdmobF.Admob_destroyBanner();
		
		if (SystemInfo.supportsGyroscope == true) {
			Input.gyro.enabled = true;
		};

		// The racing horse list must be parsed before the per-horse running values are calculated
		// from it.
		getRacingHorseFromCheckStr();
		
		int i;
		// Horses are indexed from 1 to gNoofRacingHorse. Slot 0 of every per-horse array is
		// unused.
		for (i=1;i<=RunV.gNoofRacingHorse;i++){
			RunF.CalHorseRunningValue (i);
		};
		
		//set environment for level
		SetDisplayLevel ();
	
		//Load Texture
		LoadPrivateTexture();
		
		Init_Variable();
		
		Init_Sound();
		
		Init_Button();
	
		Prepare_HorseJockey ();
		
		//Duplicate Audio Source for concurrently play
		if (PubF.gDisplayLevel == 0){
			SoundF.Prepare_AudioChannel (2);	
		} else {
			SoundF.Prepare_AudioChannel (4);
		};
		
		Prepare_BlackBoard ();

		Prepare_Tree ();
		
		Prepare_Building ();
		
		Prepare_OutsideGround ();
		
		Prepare_Lugger ();
		
		//Boot Setting
		MsgBoxF.gShowLoadingBar=false;
		// These two values are set last, together with hiding the loading bar, so the race begins
		// only after all Prepare steps have run.
		RunV.gRacMode = 1;
		RunV.gRacStatus = 6;
	}
	
	/// <summary>
	/// This resets per-race state. It runs from Start after textures load and before sound, buttons
	/// and horses are prepared.
	/// </summary>
	public virtual void Init_Variable(){
		int i;
		
		lOrigin1 = new Vector3(17381.2f,32,55000);
		lOrigin2 = new Vector3(17381.2f,32,105000);
		lOrigin3 = new Vector3(17381.2f,32,55500);
		lOrigin4 = new Vector3(17381.2f,32,104500);

		RunV.gFirstLoad = true;
		RunV.gTimeElapsed = 0;
		RunV.gRacStartTime = string.Empty;
		RunV.gRacCountDown = 0;
		lGateControlTop = 200;
		
		for (i=1;i<=RunV.gNoofRacingHorse;i++){
			// Horses start 150 units apart along x. Horse 1 is at 350 and horse 8 at 1400, all at
			// height 32 and z 0, facing 180 degrees.
			lHorsePos[i] = new Vector3((200+(i*150)),32,0);
			lHorseRot[i] = new Vector3(0,180,0);
			lHorseCamRot[i] = new Vector3(0,180,0);
			lHorseLRRotY[i] = 0;
			lHorseLRRotZ[i] = 0;
			lHorseLRBoomMoveZ[i] = 0;
			lHorseLRBoomZ[i] = 0;
			RunV.gRacRunSortHor[i] = 0;
			RunV.gRacRunSortVer[i] = 0;
		};

		lGateDelateOK=false;
		RunV.gGateOpen=false;
		lGateDelateCount=0;
		lGateHide=false;
		lResultScreen=false;
		SoundF.gGateOpenSound=false;
			
		lRunCountDownFlag=0;
		lRunCurCamMove=0;
		lRunCamMove=0;
		lRunCamRotY=0;
		lScreenUpDownMove = 1;
		lScreenUpDown = 0;
		
		lLast400CamMove=0;
		
		lCCOldStatus = 0;
		lCCStatus = 0;
	
		lRunViewerFocusHorse = 0;
		lControlHorseCamNo = 1;
		lTempAction = string.Empty;
		// This sets a 45 ms interval for the running timer.
		RunV.gRunTempInterval = 45;
		
		lRunningHorseRunVolume=0.2f;
		lRunningHorseRunUpDown=1;
		lLastPeopleSoundVolume=0;
		lLastPeopleSoundVolume2=0;
		lLastPeopleSoundUpDown=0;
		lLastPeopleRandomSound=0;
		lLastPeopleRandomInterval=0;
		
		//Server Process
		lSendResultToServer=false;
		gSendTry5Time=0;
	}
	#endregion

	#region "Initialize Sound"
	public virtual void Init_Sound(){
		AudHorseRun = (AudioClip)Resources.Load("Horse1", typeof(AudioClip));	
		AudRacingStart = (AudioClip)Resources.Load("RacingStart", typeof(AudioClip));		
		AudStandOpen = (AudioClip)Resources.Load("StandOpen", typeof(AudioClip));
		
		// The crowd clip is loaded only at display level 1. At other levels AudPeopleBG stays
		// unassigned.
		if (PubF.gDisplayLevel == 1) AudPeopleBG = (AudioClip)Resources.Load("PeopleBG", typeof(AudioClip));;
		AudDing = (AudioClip)Resources.Load("Ding", typeof(AudioClip));		
		Audwhip1 = (AudioClip)Resources.Load("whip1", typeof(AudioClip));

		PrepareReplayMusic();
	}
	#endregion
	
	#region "Initialize Button"
	public virtual void Init_Button(){
		Init_ControlButton();
		
		// Button rects go through PubF scaling, so the numbers are in design-screen units rather
		// than pixels.
		ButGateControl = PubF.ARect(705,357,188,188);
		ButLast400 = PubF.ARect(800,15,150,53);
		ButCloseResult = PubF.ARect(823,6,128,90);
		// Unlike the other buttons, this one is built from separately scaled edges instead of
		// PubF.ARect.
		ButChange = new Rect(PubF.ALeft(421),PubF.ATop(103),PubF.AWidth(40),PubF.AHeight(42));
	}
	
	public virtual void Init_ControlButton(){
		// Mode 0 splits fast and slow across the two lower corners. Mode 1 stacks both on the
		// right side. Any other mode leaves the up and down rects unchanged.
		if (PubF.gControlMode == 0){
			ButUp = PubF.ARect(695,300,265,300);
			ButDown = PubF.ARect(0,300,265,300);
			lButtonUpRect = PubF.ARect(700,350,195,195);
			lButtonDownRect = PubF.ARect(70,350,195,195);
		} else if (PubF.gControlMode == 1){
			ButUp = PubF.ARect(705,205,188,188);
			ButDown = PubF.ARect(705,407,188,188);
			lButtonUpRect = PubF.ARect(700,200,195,195);
			lButtonDownRect = PubF.ARect(700,400,195,195);
		};
		
		// The left and right buttons are placed the same way in every control mode.
		ButLeft = PubF.ARect(291,323,105,105);
		ButRight = PubF.ARect(569,323,105,105);
		lButtonLeftRect = PubF.ARect(290,320,105,105);
		lButtonRightRect = PubF.ARect(568,320,105,105);
	}

	#endregion
	
	#region "Update and Draw"

	/// <summary>
	/// The elapsed time is stored in milliseconds, so at 60 fps it is about 16.7.
	/// </summary>
	public virtual void Update(){
		RunV.gTimeElapsed = (Time.deltaTime * 1000);

		// A status of 0 holds off scene rendering. Start sets 0 first and sets 6 only after every
		// resource is prepared.
		if (RunV.gRacStatus != 0){
		ShatinScr_RenderAll();
		};
	}
	
	public virtual void OnGUI(){
		// The whole GUI is drawn dimmed while a connect or loading bar covers it. The colour is
		// restored at the end so the system info is drawn with the same tint.
		if (DataProcF.gShowConnectBar == true || MsgBoxF.gShowLoadingBar == true){
			PubF.gDefaultColor = new Color(0.3f,0.3f,0.3f,1);
		} else { 
			PubF.gDefaultColor = Color.white;
		};
		
		GUI.color = PubF.gDefaultColor;
		
		// lSendResultToServer works as a one-shot latch: the upload request is queued once, and
		// the latch is cleared again only by the retry path further down. gSendTry5Time counts
		// every attempt.
		if (lResultScreen == true){
			Draw_RacingResult();
			// The connect type sent depends on whether WinHorseF.gWinHorseRun is set.
			if (WinHorseF.gWinHorseRun == true){
				if (lSendResultToServer == false){									
					gResultFinish=false;
					gSendTry5Time += 1;
					lSendResultToServer = true;
					DataProcF.gShowConnectBar = true;
					DataProcF.gConnectBarInterval = 0;
					DataProcF.gConnectType = "W04";
				};
			} else {
				if (lSendResultToServer == false){
					gResultFinish=false;
					gSendTry5Time += 1;
					lSendResultToServer = true;
					DataProcF.gShowConnectBar = true;
					DataProcF.gConnectBarInterval = 0;
					DataProcF.gConnectType = "D02";
				};
			};

			// Once the result upload reports done, the flag is consumed and the player is asked
			// whether to watch an ad. lUserAdv routes the next message box answer to the ad branch
			// instead of the retry branch.
			if (gResultFinish == true){
				gResultFinish=false;			
				lUserAdv=true;
				//Ask for Adv watch
				MsgBoxF.gMessageMode=2;
				MsgBoxF.gMessagePeople=1;
				MsgBoxF.gMessage[1]=TxtF.Adv_10;
			};			
		} else {
			Draw_GateControl();
	  		Draw_MiniMap();   
			Draw_BottomNo();
			Draw_SpeedPowerBar(RunV.gRacUserControlHorse);
			Draw_Button();
			Display_RacTime();
		};
				
		// Button shrink drawing runs on both the race and result screens.
		Draw_ButtonShrink();

		if (DataProcF.gShowConnectBar == true){
			DataProcF.Draw_ConnectBar();
		} else if (MsgBoxF.gShowLoadingBar == true){
			MsgBoxF.Draw_LoadingBar();
		} else if (MsgBoxF.gMessageMode > 0){	
			MsgBoxF.Draw_MsgBox(new Vector2(0,460));		
			if (lUserAdv == true){
				//Adv Start Timer
				if (MsgBoxF.gMessageMode == 0){
					if (MsgBoxF.gMessageResult == 1){
						// The start time is taken before the ad is shown, so the first long gap
						// counts from here.
						gAdvViewStartTime = DateTime.Now;
						gAdvViewStartCount = true;
						AdmobF.Admob_DisplayFull();
						
						UnityEngine.Debug.Log("View Adv");
					};	
					
					// This is cleared whether or not the ad was accepted, so later message boxes
					// fall back to the retry logic.
					lUserAdv = false;
				};	
			} else {			
				if (MsgBoxF.gMessageMode == 0){
					if (MsgBoxF.gMessageResult == 1){
						// An accepted message re-arms the upload, but only for up to 5 attempts in
						// total. After that, the result is not sent again from this screen.
						if (gSendTry5Time < 5){
							lSendResultToServer = false;
						};
					};
				};			
			};
		};

		GUI.color = PubF.gDefaultColor;
		HorseInfoF.DisplaySystemInfo();

		// Input is handled only when no connect bar, loading bar or message box is showing.
		if (DataProcF.gShowConnectBar == false && MsgBoxF.gShowLoadingBar == false && MsgBoxF.gMessageMode == 0){
			// While a hold delay is pending, touch and gyro input are ignored until it runs out.
			if (lPressHold > 0){
				lPressHold -= RunV.gTimeElapsed;
			} else {
				GUI.color=Color.white;	
				if (MouseDown()==false){
					MouseUp();
				};
				
				DeviceGryo();
				GUI.color=Color.white;	
			};
			
			// OnGUI can run several times per frame, but Update sets the elapsed time only once
			// per frame. Zeroing it after the first pass makes lPressHold count down once per
			// frame instead of once per GUI event.
			if (RunV.gTimeElapsed > 0) RunV.gTimeElapsed = 0;	
		};
		
		if (gAdvViewStartCount==true){
			gAdvViewNoofSec=PubF.DateBetweenToSecond(gAdvViewStartTime,DateTime.Now);
			
			// The check only passes 10 when a single gap between two OnGUI calls reaches 10
			// seconds, such as while the app is not drawing because the full-screen ad covers it.
			// Any shorter gap restarts the clock, so normal play never counts toward the reward.
			if (gAdvViewNoofSec < 10){				
				gAdvViewStartTime = DateTime.Now;
			} else {	
				// gSendTCP latches after the first award, so the 5 credits are granted at most
				// once for this screen's lifetime.
				if (gSendTCP==false){
					if (gAdvViewNoofSec >= 10){						
						gAdvViewStartCount=false;
						gSendTCP=true;
						
						// Credits are refreshed before adding, so the 5 are added on top of the
						// stored balance. The save calls follow in this order, with the re-encode
						// placed between the user-info and security-info saves.
						HorseInfoF.getUserCredits();
						HorseInfoF.AddCredit(5);
						
						HorseInfoF.SaveUserInfo();
						HorseInfoF.ReEncodeData();
						HorseInfoF.SaveSecurityInfo();
						HorseInfoF.SaveSystemInfo();
						HorseInfoF.DataSave();
					};
				};
			};
		};
		
	}
	#endregion
}
