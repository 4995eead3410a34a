/*
 * Runs one race scene in Unity, from setup through the running race to the result screen and its
 * server send. Start reads every runner's record, loads textures, sounds and button rectangles,
 * then sets mode 1 and status 6. Each frame, Update stores the elapsed milliseconds in
 * RunV.gTimeElapsed and, once the status is nonzero, ShatinScr_RenderAll moves horses, jockeys,
 * shadows and camera from the track distances in RunF. StartCalRunning advances the race model one
 * step and getReplayRunningValue replays stored steps instead. OnGUI draws the race HUD or the
 * result screen, starts the result send, offers an ad for credits and handles input. All of this
 * shares the static RunV, RunF, PubF and DataProcF fields, so Start's order of setup matters.
 */
using UnityEngine;
using System;

[Serializable]
public partial class MainF : MonoBehaviour {

	/// <summary>
	/// Set once the starting gate's renderer is turned off in ShatinScr_RenderAll; Init_Variable
	/// clears it.
	/// </summary>
	public bool lGateHide;
	[NonSerialized]
	public static bool gResultFinish;
	/// <summary>
	/// The per-horse arrays below are indexed 1..RunV.gNoofRacingHorse and sized one larger, so
	/// slot 0 is unused. In lHorsePos, x is the lateral place (200 + 150 per lane step) and z is
	/// the distance run in hundredths of a metre.
	/// </summary>
	public Vector3[] lHorsePos;
	public Vector3[] lHorseRot;
	public Vector3[] lHorseCamRot;
	public float[] lHorseLRRotY;
	public float[] lHorseLRRotZ;
	public float[] lHorseLRBoomMoveZ;
	public float[] lHorseLRBoomZ;
	/// <summary>
	/// Origin of the conversion from track to scene positions in ShatinScr_RenderAll; SetGatePos is
	/// called on the first rendered frame, before the first conversion.
	/// </summary>
	public Vector3 lGatePos;
	public int lScreenUpDownMove;
	public float lScreenUpDown;
	/// <summary>
	/// Horse number the camera follows: the user's horse when it is under control, otherwise the
	/// current leader.
	/// </summary>
	public int lRunViewerFocusHorse;
	public int lRunCountDownFlag;
	public float lRunInterval;
	public float lRunReplyInterval;
	public float lGateDelateCount;
	/// <summary>
	/// While false, the gate light keeps sweeping and Draw_Button shows no control buttons;
	/// Init_Variable clears it.
	/// </summary>
	public bool lGateDelateOK;
	public bool lGateOpen;
	/// <summary>
	/// Screen x of the sweeping gate light, kept within 312..648; the bar's centre, 480, is the
	/// perfect point.
	/// </summary>
	public float lGateMovePosX;
	/// <summary>
	/// Where the stop button caught the light. 0 means no hit yet; a positive value is graded once
	/// in Draw_GateControl.
	/// </summary>
	public float lGateHitPosX;
	/// <summary>
	/// Light speed in pixels per millisecond, with its sign giving the direction; 0.3 crosses the
	/// 336-pixel span in about 1.1 s.
	/// </summary>
	public float lGateMoveInterval;
	/// <summary>
	/// Milliseconds left to show the hit grade; grading sets it to 1500.
	/// </summary>
	public float lGateResultInterval;
	public float lGateStartLeftLight;
	/// <summary>
	/// Gate grade: 0 until graded, then 1, 0.8, 0.5 or 0.2. StartCalRunning turns it into start
	/// steps gained or lost.
	/// </summary>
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
	/// <summary>
	/// Flame frame (0..2) per horse on the minimap, and milliseconds since it last changed; sized
	/// 9, so horse numbers 1..8 fit.
	/// </summary>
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
	/// <summary>
	/// Milliseconds left for the highlight that Draw_ButtonShrink draws over the Last 400, Close
	/// and Change buttons; any positive value starts the highlight.
	/// </summary>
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
	/// <summary>
	/// Indexed by (race distance − 1000) / 100, so the 14 slots cover 1000 to 2300 m in 100 m
	/// steps.
	/// </summary>
	public Texture[] TexMM_Distance;
	public Texture TexMM_Line;
	public Texture TexMM_Mine;
	/// <summary>
	/// Slots 1..8 are loaded by horse number; slot 0 stays empty.
	/// </summary>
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
	/// <summary>
	/// Five frames each, picked in Draw_SpeedPowerBar from the distance run.
	/// </summary>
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
	/// <summary>
	/// Once set, Draw_Button stops offering the jump to the last 400 m.
	/// </summary>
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
	/// <summary>
	/// Prize shown on the result screen. Its difference from gWinActualCredits is shown as the
	/// jockey fee when the user's horse has a jockey.
	/// </summary>
	public int lWinCredits;
	[NonSerialized]
	public static int gWinActualCredits;
	/// <summary>
	/// When positive, the result screen shows the new record mark.
	/// </summary>
	public int lSaveRecordTime;
	/// <summary>
	/// Set when a result send has started; cleared again only to allow a retry, so each try is
	/// started once.
	/// </summary>
	public bool lSendResultToServer;
	[NonSerialized]
	public static int gSendTry5Time;
	/// <summary>
	/// Shows jockey names instead of horse names in the result list.
	/// </summary>
	public bool lDisplayJockey;
	[NonSerialized]
	public static int gHaveCreditsX2;
	/// <summary>
	/// Formatted race time of the user's horse, set in RacingResult_Start.
	/// </summary>
	public string lTotalTimeStr = string.Empty;
	
	//Show Ad Variable
	public bool lUserAdv;
	
	//Adv view start Time
	public bool gAdvViewStartCount;
	/// <summary>
	/// Time of the last ad check in OnGUI. Together with gAdvViewStartCount and gAdvViewNoofSec it
	/// decides when the ad reward is paid, and gSendTCP stops it being paid twice.
	/// </summary>
	public DateTime gAdvViewStartTime;
	public long gAdvViewNoofSec;
	public bool gSendTCP;
	
	//Result
	[NonSerialized]
	public static string gWinHorseResultList = string.Empty;
	[NonSerialized]
	public static string gWinHorseResultTime = string.Empty;
	
	/// <summary>
	/// Sizes every per-horse array to gNoofRacingHorse + 1 so horse numbers index it directly, and
	/// sets the gate light defaults: left end 312, speed 0.3 px/ms, bar at 264,100. Texture arrays
	/// get their fixed slot counts here because LoadPrivateTexture fills them up to their Length.
	/// RunV.gNoofRacingHorse is read here, so it must be set before this component is created.
	/// </summary>
	public MainF (){
		lHorsePos = new Vector3[RunV.gNoofRacingHorse + 1];
		lHorseRot = new Vector3[RunV.gNoofRacingHorse + 1];
		lHorseCamRot = new Vector3[RunV.gNoofRacingHorse + 1];
		lHorseLRRotY = new float[RunV.gNoofRacingHorse + 1];
		lHorseLRRotZ = new float[RunV.gNoofRacingHorse + 1];
		lHorseLRBoomMoveZ = new float[RunV.gNoofRacingHorse + 1];
		lHorseLRBoomZ = new float[RunV.gNoofRacingHorse + 1];

		lGateMovePosX = 312;
		lGateMoveInterval = 0.3f;
		lGateControlLeft = 264;
		lGateControlTop = 100;
		lMinimapOnFireNo = new int[9];
		lMinimapOnFireInterval = new float[9];
		lTempAction=string.Empty;
		
		ObjHorseShadow = new GameObject[RunV.gNoofRacingHorse + 1];
		TexHorse = new Texture2D[RunV.gNoofRacingHorse + 1];
		TexHorseHair = new Texture2D[RunV.gNoofRacingHorse + 1];
		TexJockey = new Texture2D[RunV.gNoofRacingHorse + 1];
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
	/// At display level 0, destroys some stadium objects and switches many materials to Unity's
	/// unlit shaders. At every level, the winning-post objects of the chosen surface get the
	/// transparent unlit shader. Each named object must exist: GameObject.Find returns null
	/// otherwise, and the chained GetComponent call throws.
	/// </summary>
	public virtual void SetDisplayLevel ()
	{
		if (PubF.gDisplayLevel == 0){
			Destroy(GameObject.Find("FootHole"));
			Destroy(GameObject.Find("PlayGround_HK_SaiTin_Building/Box3583"));
			Destroy(GameObject.Find("PlayGround_HK_SaiTin_Building/WindowsHouse01"));
			Destroy(GameObject.Find("PlayGround_HK_SaiTin_Building/OutsideBdg_whiteplant1"));
			Destroy(GameObject.Find("PlayGround_HK_SaiTin_Building/OutsideBdg_whiteplant2"));
			
			// Destroy takes effect only after the current frame's update, so Box3583 and
			// WindowsHouse01, destroyed above, can still be found and changed below.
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
		
		// gRacLand 1 uses the post objects under the track; any other value uses the separate dirt
		// set.
		if (RunV.gRacLand == 1){
			GameObject.Find("PlayGround_HK_SaiTin_Track/WinPointOBJ_share/WinPointObj_A").GetComponent<Renderer>().materials[0].shader = Shader.Find("Unlit/Transparent");
			GameObject.Find("PlayGround_HK_SaiTin_Track/WinPointOBJ_share/WinPointOBJ_BFlower").GetComponent<Renderer>().material.shader = Shader.Find("Unlit/Transparent");
		} else {			
			GameObject.Find("WinPointOBJ_share_Dirt/WinPointObj_A").GetComponent<Renderer>().materials[0].shader = Shader.Find("Unlit/Transparent");
			GameObject.Find("WinPointOBJ_share_Dirt/WinPointOBJ_BFlower").GetComponent<Renderer>().material.shader = Shader.Find("Unlit/Transparent");
		};
	}

	/// <summary>
	/// Runs setup in a fixed order: horse records are read before the per-horse running values are
	/// computed, and textures, variables, sounds and buttons are ready before OnGUI draws. The
	/// status stays 0 during setup, so Update renders nothing. Setup ends with mode 1, the live
	/// race, and status 6, the gate countdown that Draw_GateControl shows.
	/// </summary>
	public virtual void Start(){
		ShatinScr_Start();
		
		RunV.gRacStatus=0;

		AdmobF.Admob_destroyBanner();
		
		if (SystemInfo.supportsGyroscope == true) {
			// The gyro is enabled only on devices that support it.
			Input.gyro.enabled = true;
		};

		getRacingHorseFromCheckStr();
		
		int i;
		// Needs the stats that getRacingHorseFromCheckStr has just decoded.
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
			// Display level 0 gets 2 concurrent audio channels; other levels get 4.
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
		// With the loading bar hidden, OnGUI stops dimming the GUI and starts accepting input.
		RunV.gRacMode = 1;
		RunV.gRacStatus = 6;
	}
	
	/// <summary>
	/// Resets per-race state: horse coordinates and sort orders, gate flags, camera and sound fade
	/// values, and the server send counters; it also sets the race step to 45 ms. Horse i starts at
	/// x = 200 + 150·i, e.g. horse 1 at 350, the same x that ShatinScr_RenderAll gives lane 0.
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
		// Moves the gate bar down from the constructor's 100; Draw_GateControl positions all its
		// pictures from this value.
		lGateControlTop = 200;
		
		for (i=1;i<=RunV.gNoofRacingHorse;i++){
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
	/// <summary>
	/// Loads clips from Resources by name. PeopleBG is loaded only at display level 1 and stays
	/// null at other levels. PrepareReplayMusic loads the clip that ReadyReplay plays.
	/// </summary>
	public virtual void Init_Sound(){
		AudHorseRun = (AudioClip)Resources.Load("Horse1", typeof(AudioClip));	
		AudRacingStart = (AudioClip)Resources.Load("RacingStart", typeof(AudioClip));		
		AudStandOpen = (AudioClip)Resources.Load("StandOpen", typeof(AudioClip));
		
		if (PubF.gDisplayLevel == 1) AudPeopleBG = (AudioClip)Resources.Load("PeopleBG", typeof(AudioClip));;
		AudDing = (AudioClip)Resources.Load("Ding", typeof(AudioClip));		
		Audwhip1 = (AudioClip)Resources.Load("whip1", typeof(AudioClip));

		PrepareReplayMusic();
	}
	#endregion
	
	#region "Initialize Button"
	/// <summary>
	/// Builds screen rectangles through PubF helpers from fixed layout coordinates.
	/// Init_ControlButton runs first, so the pace buttons follow the chosen control mode.
	/// </summary>
	public virtual void Init_Button(){
		Init_ControlButton();
		
		ButGateControl = PubF.ARect(705,357,188,188);
		ButLast400 = PubF.ARect(800,15,150,53);
		ButCloseResult = PubF.ARect(823,6,128,90);
		ButChange = new Rect(PubF.ALeft(421),PubF.ATop(103),PubF.AWidth(40),PubF.AHeight(42));
	}
	
	/// <summary>
	/// Control mode 0 puts faster on the right and slower on the left; mode 1 stacks both on the
	/// right. Any other mode leaves the pace rectangles as they were. The l*Rect rectangles are
	/// where Draw_Button draws the pictures and ripples.
	/// </summary>
	public virtual void Init_ControlButton(){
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
		
		ButLeft = PubF.ARect(291,323,105,105);
		ButRight = PubF.ARect(569,323,105,105);
		lButtonLeftRect = PubF.ARect(290,320,105,105);
		lButtonRightRect = PubF.ARect(568,320,105,105);
	}

	#endregion
	
	#region "Update and Draw"

	public virtual void Update(){
		// Milliseconds since the last frame. The GUI countdowns subtract it, and OnGUI zeroes it
		// after use.
		RunV.gTimeElapsed = (Time.deltaTime * 1000);

		// Status 0 is the setup phase inside Start, when nothing is rendered.
		if (RunV.gRacStatus != 0){
		ShatinScr_RenderAll();
		};
	}
	
	/// <summary>
	/// Draws either the result screen or the race HUD, then the button highlights, then at most one
	/// overlay: the connect bar, else the loading bar, else the message box. After that it handles
	/// input and the ad reward. Input is read only when no overlay is up and lPressHold has run
	/// out.
	/// </summary>
	public virtual void OnGUI(){
		if (DataProcF.gShowConnectBar == true || MsgBoxF.gShowLoadingBar == true){
			// Any bar in progress dims the whole GUI.
			PubF.gDefaultColor = new Color(0.3f,0.3f,0.3f,1);
		} else { 
			PubF.gDefaultColor = Color.white;
		};
		
		GUI.color = PubF.gDefaultColor;
		
		if (lResultScreen == true){
			Draw_RacingResult();
			if (WinHorseF.gWinHorseRun == true){
				// The send starts once per try, because the flag blocks later frames. The connect
				// type tells DataProcF which request to make: W04 when gWinHorseRun is set, D02
				// otherwise.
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

			// Once the send reports finished, the user is asked about watching an ad; lUserAdv
			// sends the answer to the ad branch below.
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
						gAdvViewStartTime = DateTime.Now;
						gAdvViewStartCount = true;
						AdmobF.Admob_DisplayFull();
						
						UnityEngine.Debug.Log("View Adv");
					};	
					
					lUserAdv = false;
				};	
			} else {			
				// When a closed box outside the ad question was answered 1, the send flag is
				// cleared, so the result is sent again on the next frame, up to 5 tries in all.
				if (MsgBoxF.gMessageMode == 0){
					if (MsgBoxF.gMessageResult == 1){
						if (gSendTry5Time < 5){
							lSendResultToServer = false;
						};
					};
				};			
			};
		};

		GUI.color = PubF.gDefaultColor;
		HorseInfoF.DisplaySystemInfo();

		if (DataProcF.gShowConnectBar == false && MsgBoxF.gShowLoadingBar == false && MsgBoxF.gMessageMode == 0){
			// Input waits while lPressHold counts down in milliseconds.
			if (lPressHold > 0){
				lPressHold -= RunV.gTimeElapsed;
			} else {
				GUI.color=Color.white;	
				// MouseUp runs only when MouseDown reports no press; the gyro is read on the same
				// frame either way.
				if (MouseDown()==false){
					MouseUp();
				};
				
				DeviceGryo();
				GUI.color=Color.white;	
			};
			
			// OnGUI runs several times per frame (layout and repaint events), so the elapsed time
			// is zeroed after the first pass; otherwise the countdowns above would subtract it
			// more than once. This reset happens only when no overlay is shown.
			if (RunV.gTimeElapsed > 0) RunV.gTimeElapsed = 0;	
		};
		
		if (gAdvViewStartCount==true){
			gAdvViewNoofSec=PubF.DateBetweenToSecond(gAdvViewStartTime,DateTime.Now);
			
			// While the gap is under 10 s, the start time is moved up on every frame. The reward
			// is therefore paid only when 10 s or more pass between two checks, as when OnGUI does
			// not run for that long. gSendTCP then blocks a second payment.
			if (gAdvViewNoofSec < 10){				
				gAdvViewStartTime = DateTime.Now;
			} else {	
				if (gSendTCP==false){
					if (gAdvViewNoofSec >= 10){						
						gAdvViewStartCount=false;
						gSendTCP=true;
						
						// Reads the stored credits, adds 5, then writes the user, security, system
						// and data stores in this order.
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
	#region "Scene"
	/// <summary>
	/// Clears the static result flag, which can still hold a value from an earlier scene.
	/// </summary>
	public virtual void ShatinScr_Start(){
		gResultFinish = false;
	}
	
	/// <summary>
	/// One frame of the scene: the gate is placed on the first frame, the race (or replay) is
	/// advanced, then every horse's clip, clip speed and place on the track, and the camera.
	/// </summary>
	public virtual void ShatinScr_RenderAll(){
		// CalHorsePos runs once before the loop, which then reads RunF.gRunLane and RunF.gRunHor
		// for every horse.
		int i;
		if (RunV.gFirstLoad == true){
			// The gate position is set once, on the first rendered frame; Init_Variable arms this
			// by setting gFirstLoad.
			SetGatePos();
			RunV.gFirstLoad = false;
		};
		
		CalHorsePos();
		
		for (i=1;i<=RunV.gNoofRacingHorse;i++){
			ChangeAnimationAction(i);
			ChangeAnimationSpeed(i);
			
			// Track to scene: 100 track units make one scene unit. Scene x falls as the horse
			// runs, and scene z falls by 1.5 per lane outward. E.g. lane 2 gives x = 650 and scene
			// z = −(gate x + 650)/100; a run of 5000 gives scene x = (gate z − 5000)/100.
			lHorsePos[i].x = 200 + (RunF.gRunLane[i] + 1) * 150;
			lHorsePos[i].z = RunF.gRunHor[i];
			Vector3 lScenePos = new Vector3((lGatePos.z - lHorsePos[i].z) / 100, 0, (lGatePos.x + lHorsePos[i].x) / -100);
			gRunHorse[i].transform.position = lScenePos;
			gRunJockey[i].transform.position = lScenePos;
			ObjHorseShadow[i].transform.position = lScenePos;
		};
		
		if (RunV.gRacControlView == true) lRunViewerFocusHorse = RunV.gRacUserControlHorse;
		else lRunViewerFocusHorse = RunV.gRacRunSortHor[1];
		// The focus vector is passed as (distance, 0, lateral), the same swap of axes as the scene
		// conversion above.
		SetCamfocusVector(new Vector3(lHorsePos[lRunViewerFocusHorse].z, 0, lHorsePos[lRunViewerFocusHorse].x), 180, 800, 0);
		
		// The gate is hidden once the field is 50 m away from it.
		if (lGateHide == false && RunV.gRacMode == 1 && RunF.gRunHor[RunV.gRacRunSortHor[1]] > 5000){
			// Happens only in mode 1, so a replay does not hide the gate here; the flag makes it
			// happen once.
			lGateHide = true;
			gGateObject.GetComponent<Renderer>().enabled = false;
		};
	}
	#endregion
	
	#region "Race"
	/// <summary>
	/// One calculation step (45 ms) of the race. The user's queued actions are taken first (1 push,
	/// 4 ease, 2 in, 3 out, 5 whip for the final run, 6 stop the final run), then every horse's speed
	/// moves toward its target pace, its stamina drains with the pace and it runs its distance. The
	/// status goes to 9 once every horse is 20 m past the post.
	/// </summary>
	public virtual void StartCalRunning(){
		// Distances are in hundredths of a metre: a 1200 m race finishes at 120000, and a horse's
		// speed is the distance it adds per step. The RunV values written at the end of each
		// horse's turn are integer copies for the display and sort code.
		int i;
		int lUser = RunV.gRacUserControlHorse;
		float lFinish = RunV.gRacDistance * 100;
		bool lAllPast = true;
		float f;
		float lTarget;
		float lEff;
		float lTop;
		
		// Queued user actions are applied in the order they arrived, and the queue is cleared, so
		// each counts once. E.g. "113" raises the pace by 0.04 and moves one lane out. The queue
		// of a computer-controlled user horse is left untouched.
		if (RunV.gRacComputerControl[lUser] == false){
			string lAct = RunV.gRacUserAction[lUser];
			RunV.gRacUserAction[lUser] = string.Empty;
			for (i=0;i<lAct.Length;i++){
				switch (lAct[i]){
					case '1':
						// Pace stays between 0.8 and 0.98 of top speed and moves 0.02 per press.
						RunF.gRunPace[lUser] = Math.Min(0.98f, RunF.gRunPace[lUser] + 0.02f);
						break;
					case '4':
						RunF.gRunPace[lUser] = Math.Max(0.8f, RunF.gRunPace[lUser] - 0.02f);
						break;
					case '2':
						// Lanes run from 0, the rail, to gNoofRacingHorse − 1.
						RunF.gRunLane[lUser] = Math.Max(0f, RunF.gRunLane[lUser] - 1);
						break;
					case '3':
						RunF.gRunLane[lUser] = Math.Min(RunV.gNoofRacingHorse - 1, RunF.gRunLane[lUser] + 1);
						break;
					case '5':
						RunF.gRunSprint[lUser] = true;
						// The whip lasts 15 steps, about 0.7 s at 45 ms a step; while it lasts,
						// stamina drains 30% faster.
						RunF.gRunWhip[lUser] = 15;
						break;
					case '6':
						RunF.gRunSprint[lUser] = false;
						RunF.gRunWhip[lUser] = 0;
						// Stopping the final run also caps the pace at 0.9.
						RunF.gRunPace[lUser] = Math.Min(RunF.gRunPace[lUser], 0.9f);
						break;
				};
			};
		};
		
		for (i=1;i<=RunV.gNoofRacingHorse;i++){
			lTop = RunF.gRunTopSpeed[i];
			RunF.gRunLastHor[i] = RunF.gRunHor[i];
			
			// The gate hit of the player's horse: a perfect hit saves up to 6 steps, no hit costs 4.
			if (RunF.gRunGateResult[i] < 0){
				if (i == lUser && RunV.gRacControlView == true){
					RunF.gRunGateResult[i] = lGateResultPer;
					RunF.gRunStartDelay[i] += 4 - lGateResultPer * 10;
					if (RunF.gRunStartDelay[i] < 0) RunF.gRunStartDelay[i] = 0;
				} else {
					RunF.gRunGateResult[i] = 0;
				};
			};
			// A delayed horse only counts down its delay; it does not move, and it keeps the race
			// from ending.
			if (RunF.gRunStartDelay[i] > 0){
				RunF.gRunStartDelay[i] -= 1;
				lAllPast = false;
				continue;
			};
			
			// f is the target fraction of top speed. After the post it is 0.6, so finished horses
			// ease off.
			if (RunF.gRunHor[i] >= lFinish){
				f = 0.6f;
			} else if (i == lUser && RunV.gRacComputerControl[i] == false){
				f = RunF.gRunPace[i];
				if (RunF.gRunSprint[i] == true) f = 1;
				if (RunF.gRunWhip[i] > 0) f = 1.03f;
				// Before gRacRunDistance[1], every running horse gets 0.015 extra.
				if (RunF.gRunHor[i] < RunV.gRacRunDistance[1]) f += 0.015f;
			} else {
				// A computer horse goes flat out once inside its kick distance, chosen by running
				// method: 1 → 300 m, 4 → 500 m, others 400 m. E.g. in a 1200 m race, method 1
				// kicks from 90000. Foot 1 adds 1%. In the last 200 m, a horse with stamina left
				// has a 5% chance each step to start a 15-step whip worth 3% more.
				float lKick;
				switch (RunF.gRacHORRunningMethod[i]){
					case 1: lKick = 300; break;
					case 4: lKick = 500; break;
					default: lKick = 400; break;
				};
				f = RunF.gRunPace[i];
				if (RunF.gRunHor[i] < RunV.gRacRunDistance[1]) f += 0.015f;
				if (RunF.gRunHor[i] >= lFinish - lKick * 100){
					f = 1;
					if (RunF.gRacHORFoot[i] == 1) f = 1.01f;
					if (RunF.gRunPower[i] > 0 && RunF.gRunHor[i] >= lFinish - 20000 && RunF.gRunWhip[i] <= 0 && RunF.gRacRnd.NextDouble() < 0.05){
						RunF.gRunWhip[i] = 15;
					};
					if (RunF.gRunWhip[i] > 0) f = f + 0.03f;
				};
				// Computer riders take the rail when they can.
				if (RunF.gRunLane[i] > 0 && RunF.gRacRnd.NextDouble() < 0.01) RunF.gRunLane[i] -= 1;
			};
			// A horse with no stamina left is held to 82% of top speed until the post.
			if (RunF.gRunPower[i] <= 0 && RunF.gRunHor[i] < lFinish && f > 0.82f) f = 0.82f;
			
			// Wide runners cover more ground on the bends (the 1000 is straight).
			lEff = 1 + RunF.gRunForm[i];
			// Between gRacControlLFStart and gRacControlLFEnd, each lane outward costs 0.3% of
			// effective speed; e.g. lane 3 with form 0 gives 0.991.
			if (RunV.gRacDistance != 1000 && RunF.gRunHor[i] >= RunV.gRacControlLFStart && RunF.gRunHor[i] <= RunV.gRacControlLFEnd) lEff -= RunF.gRunLane[i] * 0.003f;
			lTarget = f * lTop * lEff;
			
			// Speed moves toward the target each step. Acceleration is 2% of top speed plus up to
			// 1.5% from the starting stat clamped to 0..150; e.g. starting 75 gives 2.75%. Slowing
			// is 1% of top speed. Both stop at the target, so speed never overshoots it.
			if (RunF.gRunSpeed[i] < lTarget){
				RunF.gRunSpeed[i] += lTop * (0.02f + Math.Min(150, Math.Max(0, RunF.gRacHORStarting[i])) / 150f * 0.015f);
				if (RunF.gRunSpeed[i] > lTarget) RunF.gRunSpeed[i] = lTarget;
			} else {
				RunF.gRunSpeed[i] -= lTop * 0.01f;
				if (RunF.gRunSpeed[i] < lTarget) RunF.gRunSpeed[i] = lTarget;
			};
			// Type 0 horses get a random wobble of up to ±0.2% after the step toward the target.
			if (RunF.gRacHorseType[i] == 0) RunF.gRunSpeed[i] *= 1 + ((float)RunF.gRacRnd.NextDouble() - 0.5f) * 0.004f;
			
			if (RunF.gRunHor[i] < lFinish){
				// The drain grows with the sixth power of speed over 95% of top speed: at 95% it
				// is gRunDrain, at full top speed about 1.36×, and at 85% about 0.51×. Stamina
				// stops at 0, and none is drained after the post.
				float lRate = RunF.gRunSpeed[i] / (0.95f * lTop);
				float lDrain = RunF.gRunDrain[i] * lRate * lRate * lRate * lRate * lRate * lRate;
				if (RunF.gRunWhip[i] > 0) lDrain = lDrain * 1.3f;
				RunF.gRunPower[i] -= lDrain;
				if (RunF.gRunPower[i] < 0) RunF.gRunPower[i] = 0;
			};
			if (RunF.gRunWhip[i] > 0) RunF.gRunWhip[i] -= 1;
			
			RunF.gRunHor[i] += RunF.gRunSpeed[i];
			
			// Picture number for animation and minimap: 2 running normally or finished, 9
			// whipping, 10 exhausted, 3 flat out.
			if (RunF.gRunHor[i] >= lFinish) RunV.gRacRunImageNo[i] = 2;
			else if (RunF.gRunWhip[i] > 0) RunV.gRacRunImageNo[i] = 9;
			else if (RunF.gRunPower[i] <= 0) RunV.gRacRunImageNo[i] = 10;
			else if (f >= 1) RunV.gRacRunImageNo[i] = 3;
			else RunV.gRacRunImageNo[i] = 2;
			
			// The race ends only when every horse is at least 20 m (2000) past the post.
			if (RunF.gRunHor[i] < lFinish + 2000) lAllPast = false;
			
			RunV.gRacRunHor[i] = (int)RunF.gRunHor[i];
			RunV.gRacRunCurSpeed[i] = (int)RunF.gRunSpeed[i];
			RunV.gRacRunCurTopPower[i] = (int)RunF.gRunPower[i];
		};
		
		if (lAllPast == true) RunV.gRacStatus = 9;
	}
	
	/// <summary>
	/// Fills the race values of every runner from the per-horse list (RunF.gRacHorseCheckStr):
	/// silks, jockey, coat and mane, names and the stats the race model reads.
	/// </summary>
	public virtual void getRacingHorseFromCheckStr(){
		// Each record is decoded with PubF.DecodeStr and split on '/'. Fields are read by fixed
		// position up to index 48, so a shorter record throws. Item, max speed and top power are
		// sums of several fields. gRacControlView is reset first and set only when the user's
		// horse is not computer-controlled; it turns on the gate control, bars and buttons.
		int i;
		string[] lArr;
		RunV.gRacControlView = false;
		for (i=1;i<=RunV.gNoofRacingHorse;i++){
			lArr = PubF.DecodeStr(RunF.gRacHorseCheckStr[i]).Split('/');
			RunF.gRacHorseType[i] = (int)PubF.Val(lArr[0]);
			RunF.gRacUserName[i] = RunF.UTF8ToStr(lArr[1]);
			RunV.gRacUserBodyStyle[i] = (int)PubF.Val(lArr[2]);
			RunV.gRacUserBodyColour0[i] = (int)PubF.Val(lArr[3]);
			RunV.gRacUserBodyColour1[i] = (int)PubF.Val(lArr[4]);
			RunV.gRacUserBodyColour2[i] = (int)PubF.Val(lArr[5]);
			RunV.gRacUserSleeveStyle[i] = (int)PubF.Val(lArr[6]);
			RunV.gRacUserSleeveColour0[i] = (int)PubF.Val(lArr[7]);
			RunV.gRacUserSleeveColour1[i] = (int)PubF.Val(lArr[8]);
			RunV.gRacUserSleeveColour2[i] = (int)PubF.Val(lArr[9]);
			RunV.gRacUserCapStyle[i] = (int)PubF.Val(lArr[10]);
			RunV.gRacUserCapColour0[i] = (int)PubF.Val(lArr[11]);
			RunV.gRacUserCapColour1[i] = (int)PubF.Val(lArr[12]);
			RunV.gRacUserCapColour2[i] = (int)PubF.Val(lArr[13]);
			RunV.gRacUserJockeyID[i] = (int)PubF.Val(lArr[14]);
			RunF.gRacHORName[i] = RunF.UTF8ToStr(lArr[15]);
			RunV.gRacHORHR[i] = (int)PubF.Val(lArr[18]);
			RunV.gRacHORHair[i] = (int)PubF.Val(lArr[19]);
			RunF.gRacHORItem[i] = (int)(PubF.Val(lArr[20]) + PubF.Val(lArr[21]) + PubF.Val(lArr[22]) + PubF.Val(lArr[23]));
			RunF.gRacHORMaxSpeed[i] = (float)(PubF.Val(lArr[24]) + PubF.Val(lArr[26]));
			RunF.gRacHORTopPower[i] = (float)(PubF.Val(lArr[27]) + PubF.Val(lArr[29]));
			RunF.gRacHORStarting[i] = (float)PubF.Val(lArr[30]);
			RunF.gRacHORWeight[i] = (float)PubF.Val(lArr[36]);
			RunF.gRacHORBWeight1[i] = (float)PubF.Val(lArr[37]);
			RunF.gRacHORBWeight2[i] = (float)PubF.Val(lArr[38]);
			RunF.gRacHORDistance[i] = (int)PubF.Val(lArr[39]);
			RunF.gRacHORMinDistance[i] = (int)PubF.Val(lArr[40]);
			RunF.gRacHORMaxDistance[i] = (int)PubF.Val(lArr[41]);
			RunF.gRacHORGoodRM[i] = lArr[45];
			RunF.gRacHORRunningMethod[i] = (int)PubF.Val(lArr[46]);
			RunF.gRacHORFoot[i] = (int)PubF.Val(lArr[48]);
			
			// A type 1 horse with jockey id 0 takes its owner's user name as the jockey name; any
			// other horse looks its jockey id up.
			if (RunF.gRacHorseType[i] == 1 && (int)PubF.Val(lArr[14]) == 0) RunF.gRacJockeyName[i] = RunF.gRacUserName[i];
			else RunF.gRacJockeyName[i] = ComHorseF.getJockeyValue((int)PubF.Val(lArr[14]), PubF.gJockeyArrID);
			
			if (i == RunV.gRacUserControlHorse && RunV.gRacComputerControl[i] == false) RunV.gRacControlView = true;
		};
	}
	
	/// <summary>
	/// One replay step: every horse's distance, picture and lane from the stored race. The replay
	/// starts again after its last step.
	/// </summary>
	public virtual void getReplayRunningValue(){
		// Each stored step holds one '|'-separated entry per horse in horse-number order, and each
		// entry reads distance,picture,lane. The position wraps to 0 before reading, so the last
		// step is followed by the first.
		int i;
		if (RunF.gReplayPos >= RunF.gReplayList.Count) RunF.gReplayPos = 0;
		string[] lHorse = RunF.gReplayList[RunF.gReplayPos].Split('|');
		RunF.gReplayPos += 1;
		for (i=1;i<=RunV.gNoofRacingHorse;i++){
			string[] lVal = lHorse[i-1].Split(',');
			RunF.gRunHor[i] = (float)PubF.Val(lVal[0]);
			RunF.gRunLane[i] = (float)PubF.Val(lVal[2]);
			RunV.gRacRunHor[i] = (int)PubF.Val(lVal[0]);
			RunV.gRacRunImageNo[i] = (int)PubF.Val(lVal[1]);
		};
	}
	
	/// <summary>
	/// The race is over: the result is settled (RaceFinishProc) and the result screen opens.
	/// </summary>
	public virtual void RacingResult_Start(){
		// The player's time is formatted after RaceFinishProc, in the same format 1 that the
		// result list uses.
		RaceFinishProc();
		lTotalTimeStr = RunF.DispRacTime(RunV.gRacRunTime[RunV.gRacUserControlHorse], 1);
		lResultScreen = true;
	}
	
	/// <summary>
	/// Plays the stored race again behind the result screen.
	/// </summary>
	public virtual void ReadyReplay(){
		// Restarts the stored race from its first step with fresh animation flags, then switches
		// to mode 2 and status 8. In that mode, Draw_GateControl, Draw_SpeedPowerBar, Draw_Button
		// and Display_RacTime draw nothing, and the gate is not hidden. The background clip comes
		// from PrepareReplayMusic.
		int i;
		RunF.gReplayPos = 0;
		lRunInterval = 0;
		lRunReplyInterval = 0;
		for (i=1;i<=RunV.gNoofRacingHorse;i++) RunV.gHorseAnimationFirstTime[i] = true;
		RunV.gRacMode = 2;
		RunV.gRacStatus = 8;
		SoundF.SoundPlay(1, AudRunningBG, 0.5f, true);
	}
	
	public virtual void PrepareReplayMusic(){
		AudRunningBG = (AudioClip)Resources.Load("RunningBG", typeof(AudioClip));
	}
	#endregion
	
	#region "Texture"
	/// <summary>
	/// Loads the GUI textures from Resources by name; indexed sets append the index to the name,
	/// e.g. MM_No3 goes into TexMM_No[3]. Loops run to each array's Length, so the constructor's
	/// slot counts decide how many names are tried. Sets indexed by horse number start at 1.
	/// </summary>
	public virtual void LoadPrivateTexture(){
		int i;
		TexRA_btn_fast = (Texture)Resources.Load("RA_btn_fast");
		TexRA_btn_slow = (Texture)Resources.Load("RA_btn_slow");
		TexRA_btn_left = (Texture)Resources.Load("RA_btn_left");
		TexRA_btn_right = (Texture)Resources.Load("RA_btn_right");
		TexRA_touch_ripple01_s = (Texture)Resources.Load("RA_touch_ripple01_s");
		TexRA_touch_ripple02 = (Texture)Resources.Load("RA_touch_ripple02");
		TexRA_btn_whip_L = (Texture)Resources.Load("RA_btn_whip_L");
		TexRA_btn_whip_R = (Texture)Resources.Load("RA_btn_whip_R");
		TexRA_iphone_icon = (Texture)Resources.Load("RA_iphone_icon");
		TexRD_icon = (Texture)Resources.Load("RD_icon");
		TexMM_BG = (Texture)Resources.Load("MM_BG");
		TexMM_CPU = (Texture)Resources.Load("MM_CPU");
		for (i=0;i<TexMM_Distance.Length;i++) TexMM_Distance[i] = (Texture)Resources.Load("MM_Distance" + i.ToString());
		TexMM_Line = (Texture)Resources.Load("MM_Line");
		TexMM_Mine = (Texture)Resources.Load("MM_Mine");
		for (i=1;i<TexMM_No.Length;i++){
			TexMM_No[i] = (Texture)Resources.Load("MM_No" + i.ToString());
			TexMM_OnFireA[i] = (Texture)Resources.Load("MM_OnFireA" + i.ToString());
			TexMM_OnFireB[i] = (Texture)Resources.Load("MM_OnFireB" + i.ToString());
			TexMM_OnFireC[i] = (Texture)Resources.Load("MM_OnFireC" + i.ToString());
			TexRB_no[i] = (Texture)Resources.Load("RB_no" + i.ToString());
		};
		TexMM_OtherP = (Texture)Resources.Load("MM_OtherP");
		TexSP_good = (Texture)Resources.Load("SP_good");
		TexSP_good_light = (Texture)Resources.Load("SP_good_light");
		TexSP_MAX = (Texture)Resources.Load("SP_MAX");
		TexSP_SP_bar = (Texture)Resources.Load("SP_SP_bar");
		TexSP_SP_bg = (Texture)Resources.Load("SP_SP_bg");
		TexSP_ST_bar = (Texture)Resources.Load("SP_ST_bar");
		TexSP_ST_bg = (Texture)Resources.Load("SP_ST_bg");
		for (i=0;i<TexSP_TooFast_Animat.Length;i++){
			TexSP_TooFast_Animat[i] = (Texture)Resources.Load("SP_TooFast_Animat" + i.ToString());
			TexSP_TooSlow_Animat[i] = (Texture)Resources.Load("SP_TooSlow_Animat" + i.ToString());
			TexGO_TragetLine_Light[i] = (Texture)Resources.Load("GO_TragetLine_Light" + i.ToString());
		};
		TexGO_ReadyStartBG = (Texture)Resources.Load("GO_ReadyStartBG");
		TexGO_ReadyStartBG2 = (Texture)Resources.Load("GO_ReadyStartBG2");
		TexGO_LogoBar_Light = (Texture)Resources.Load("GO_LogoBar_Light");
		TexGO_TragetHit_Bad = (Texture)Resources.Load("GO_TragetHit_Bad");
		TexGO_TragetHit_Good = (Texture)Resources.Load("GO_TragetHit_Good");
		TexGO_TragetHit_Great = (Texture)Resources.Load("GO_TragetHit_Great");
		TexGO_TragetHit_Perfect = (Texture)Resources.Load("GO_TragetHit_Perfect");
		TexGO_btn_stop = (Texture)Resources.Load("GO_btn_stop");
		TexGO_btn_Stopword = (Texture)Resources.Load("GO_btn_Stopword");
		TexGO_last_m_box = (Texture)Resources.Load("GO_last_m_box");
		TexGO_last_m_box_light = (Texture)Resources.Load("GO_last_m_box_light");
		TexGO_Perfect = (Texture)Resources.Load("GO_Perfect");
		TexGO_ReadyStart_up = (Texture)Resources.Load("GO_ReadyStart_up");
		TexGO_ReadyStart_down = (Texture)Resources.Load("GO_ReadyStart_down");
		TexCD_2 = (Texture)Resources.Load("CD_2");
		TexCD_3 = (Texture)Resources.Load("CD_3");
		TexCD_4 = (Texture)Resources.Load("CD_4");
		TexCD_5 = (Texture)Resources.Load("CD_5");
		TexCD_go = (Texture)Resources.Load("CD_go");
		TexRB_CPU = (Texture)Resources.Load("RB_CPU");
		TexRB_Me = (Texture)Resources.Load("RB_Me");
		TexRB_Other = (Texture)Resources.Load("RB_Other");
		TexRS_back_light = (Texture)Resources.Load("RS_back_light");
		TexRS_bar1 = (Texture)Resources.Load("RS_bar1");
		TexRS_photo_cover = (Texture)Resources.Load("RS_photo_cover");
		TexRS_result_bg1 = (Texture)Resources.Load("RS_result_bg1");
		TexRS_result_bg2 = (Texture)Resources.Load("RS_result_bg2");
		TexRS_result_bg3 = (Texture)Resources.Load("RS_result_bg3");
		TexRS_result_bar = (Texture)Resources.Load("RS_result_bar");
		TexRS_result_bar_red = (Texture)Resources.Load("RS_result_bar_red");
		TexRS_WIN_sign = (Texture)Resources.Load("RS_WIN_sign");
		TexRS_new_record = (Texture)Resources.Load("RS_new_record");
		TexRS_new_record_light = (Texture)Resources.Load("RS_new_record_light");
		TexTR_arrow_down = (Texture)Resources.Load("TR_arrow_down");
		TexTR_arrow_up = (Texture)Resources.Load("TR_arrow_up");
		TexSH_x2 = (Texture)Resources.Load("SH_x2");
		TexRD_change_btn = (Texture)Resources.Load("RD_change_btn");
		TexRD_change_btn_light = (Texture)Resources.Load("RD_change_btn_light");
	}
	#endregion
	
	#region "Draw"
	/// <summary>
	/// The start: while the countdown runs (status 6) a light sweeps the start bar and the stop
	/// button (ButGateControl) catches it; the nearer the bar's centre (x 480) the better the start.
	/// The hit's grade shows for 1.5 s.
	/// </summary>
	public virtual void Draw_GateControl(){
		// Draws only in the live race with a controlled horse.
		float lDiff;
		if (RunV.gRacMode != 1 || RunV.gRacControlView == false) return;
		
		if (RunV.gRacStatus == 6){
			PubF.DrawSimpleTexture(TexGO_ReadyStartBG, lGateControlLeft, lGateControlTop);
			PubF.DrawSimpleTexture(TexGO_Perfect, 456, lGateControlTop + 8);
			if (lGateDelateOK == false){
				// The light moves by speed × elapsed ms and bounces between 312 and 648; it stops
				// once lGateDelateOK is set.
				lGateMovePosX += lGateMoveInterval * RunV.gTimeElapsed;
				if (lGateMovePosX >= 648){
					lGateMovePosX = 648;
					lGateMoveInterval = -Math.Abs(lGateMoveInterval);
				} else if (lGateMovePosX <= 312){
					lGateMovePosX = 312;
					lGateMoveInterval = Math.Abs(lGateMoveInterval);
				};
			};
			// The light's picture steps through 5 frames, changing every 20 pixels, and is drawn 8
			// pixels left of the light's x.
			PubF.DrawSimpleTexture(TexGO_TragetLine_Light[(int)(Math.Abs(lGateMovePosX) / 20) % 5], (int)(lGateMovePosX - 8), lGateControlTop + 4);
			PubF.DrawSimpleTexture(TexGO_btn_stop, (int)(ButGateControl.x), (int)(ButGateControl.y));
			PubF.DrawSimpleTexture(TexGO_btn_Stopword, (int)(ButGateControl.x + 34), (int)(ButGateControl.y + 74));
			
			// Countdown values 5 to 2 show their digit, and 1 shows the go picture.
			if (RunV.gRacCountDown == 5) PubF.DrawSimpleTexture(TexCD_5, 420, 60);
			else if (RunV.gRacCountDown == 4) PubF.DrawSimpleTexture(TexCD_4, 420, 60);
			else if (RunV.gRacCountDown == 3) PubF.DrawSimpleTexture(TexCD_3, 420, 60);
			else if (RunV.gRacCountDown == 2) PubF.DrawSimpleTexture(TexCD_2, 420, 60);
			else if (RunV.gRacCountDown == 1) PubF.DrawSimpleTexture(TexCD_go, 420, 60);
		};
		
		// A hit is graded only once, because lGateResultPer is 0 only until then. Within 8 px of
		// 480 is perfect (1), within 24 great (0.8), within 56 good (0.5), farther bad (0.2). E.g.
		// a hit at 500 is 20 px off: great, saving 4 start steps.
		if (lGateHitPosX > 0 && lGateResultPer == 0){
			lDiff = Math.Abs(lGateHitPosX - 480);
			if (lDiff <= 8) lGateResultPer = 1;
			else if (lDiff <= 24) lGateResultPer = 0.8f;
			else if (lDiff <= 56) lGateResultPer = 0.5f;
			else lGateResultPer = 0.2f;
			lGateResultInterval = 1500;
		};
		if (lGateResultInterval > 0){
			if (lGateResultPer >= 1) PubF.DrawSimpleTexture(TexGO_TragetHit_Perfect, 380, lGateControlTop - 90);
			else if (lGateResultPer >= 0.8f) PubF.DrawSimpleTexture(TexGO_TragetHit_Great, 380, lGateControlTop - 90);
			else if (lGateResultPer >= 0.5f) PubF.DrawSimpleTexture(TexGO_TragetHit_Good, 380, lGateControlTop - 90);
			else PubF.DrawSimpleTexture(TexGO_TragetHit_Bad, 380, lGateControlTop - 90);
			lGateResultInterval -= RunV.gTimeElapsed;
		};
	}
	
	/// <summary>
	/// The track from start to post at the top left, every runner on it by distance run.
	/// </summary>
	public virtual void Draw_MiniMap(){
		// Draws from status 6 on. The distance label appears only when (distance − 1000) / 100
		// falls inside TexMM_Distance; e.g. 1800 m uses slot 8.
		int i;
		int lDisIdx;
		float lX;
		float lFinish = RunV.gRacDistance * 100;
		if (RunV.gRacStatus < 6) return;
		
		PubF.DrawSimpleTexture(TexMM_BG, 10, 10);
		PubF.DrawSimpleTexture(TexMM_Line, 20, 40);
		lDisIdx = (RunV.gRacDistance - 1000) / 100;
		if (lDisIdx >= 0 && lDisIdx < TexMM_Distance.Length) PubF.DrawSimpleTexture(TexMM_Distance[lDisIdx], 330, 14);
		
		for (i=1;i<=RunV.gNoofRacingHorse;i++){
			// Progress is clamped to 0..1 and mapped to x 20..320; e.g. 60000 of a 120000 finish
			// gives 170. Each lane moves the marker 2 px down.
			lX = RunF.gRunHor[i] / lFinish;
			if (lX < 0) lX = 0;
			if (lX > 1) lX = 1;
			lX = 20 + lX * 300;
			if (i == RunV.gRacUserControlHorse) PubF.DrawSimpleTexture(TexMM_Mine, (int)(lX - 6), (int)(30 + RunF.gRunLane[i] * 2));
			else if (RunF.gRacHorseType[i] == 0) PubF.DrawSimpleTexture(TexMM_CPU, (int)(lX - 6), (int)(30 + RunF.gRunLane[i] * 2));
			else PubF.DrawSimpleTexture(TexMM_OtherP, (int)(lX - 6), (int)(30 + RunF.gRunLane[i] * 2));
			
			// Horses on their final run burn: three pictures in turn, 100 ms each.
			if (RunV.gRacRunImageNo[i] == 3 || RunV.gRacRunImageNo[i] == 9){
				// Flames run while the picture is 3 (flat out) or 9 (whipping); the counter
				// advances by the elapsed ms.
				lMinimapOnFireInterval[i] += RunV.gTimeElapsed;
				if (lMinimapOnFireInterval[i] >= 100){
					lMinimapOnFireInterval[i] = 0;
					lMinimapOnFireNo[i] = (lMinimapOnFireNo[i] + 1) % 3;
				};
				if (lMinimapOnFireNo[i] == 0) PubF.DrawSimpleTexture(TexMM_OnFireA[i], (int)(lX - 10), 16);
				else if (lMinimapOnFireNo[i] == 1) PubF.DrawSimpleTexture(TexMM_OnFireB[i], (int)(lX - 10), 16);
				else PubF.DrawSimpleTexture(TexMM_OnFireC[i], (int)(lX - 10), 16);
			} else {
				PubF.DrawSimpleTexture(TexMM_No[i], (int)(lX - 6), 16);
			};
		};
	}
	
	/// <summary>
	/// The running order along the bottom, leader first.
	/// </summary>
	public virtual void Draw_BottomNo(){
		// Shown from status 8. Slot k is drawn at x = 208 + 68·(k−1), so 8th place sits at 684,
		// with the horse number 10 px right and 6 px down.
		int k;
		int lHor;
		if (RunV.gRacStatus < 8) return;
		for (k=1;k<=RunV.gNoofRacingHorse;k++){
			lHor = RunV.gRacRunSortHor[k];
			if (lHor == RunV.gRacUserControlHorse) PubF.DrawSimpleTexture(TexRB_Me, 208 + (k - 1) * 68, 586);
			else if (RunF.gRacHorseType[lHor] == 0) PubF.DrawSimpleTexture(TexRB_CPU, 208 + (k - 1) * 68, 586);
			else PubF.DrawSimpleTexture(TexRB_Other, 208 + (k - 1) * 68, 586);
			PubF.DrawSimpleTexture(TexRB_no[lHor], 218 + (k - 1) * 68, 592);
		};
	}
	
	/// <summary>
	/// Stamina left (ST) and speed against the horse's top speed (SP) of the player's horse, with
	/// the pace sign: too fast above 95% before the final run, too slow under 85%, good between.
	/// </summary>
	public virtual void Draw_SpeedPowerBar(int lHorseNo){
		// Nothing is drawn for a race watched without control, in a replay, or before status 6.
		// Both levels are ratios: stamina over the horse's top power and speed over its top speed,
		// each 0 when its divisor is not positive.
		int lFrame;
		if (RunV.gRacControlView == false || RunV.gRacMode != 1 || RunV.gRacStatus < 6) return;
		
		lPowerLevel = RunF.gRunTopPower[lHorseNo];
		lAPLevel = 0;
		if (lPowerLevel > 0) lAPLevel = RunF.gRunPower[lHorseNo] / lPowerLevel;
		lSPLevel = 0;
		if (RunF.gRunTopSpeed[lHorseNo] > 0) lSPLevel = RunF.gRunSpeed[lHorseNo] / RunF.gRunTopSpeed[lHorseNo];
		// The bars follow their values at 1 a second.
		if (lAPCurLevel < lAPLevel) lAPCurLevel = Math.Min(lAPLevel, lAPCurLevel + RunV.gTimeElapsed / 1000);
		else lAPCurLevel = Math.Max(lAPLevel, lAPCurLevel - RunV.gTimeElapsed / 1000);
		// The shown levels chase the real ones by elapsed ms / 1000, so a full-bar change takes
		// one second. The speed bar is clipped at 1 because a whip can push speed above top speed.
		if (lSPCurLevel < lSPLevel) lSPCurLevel = Math.Min(lSPLevel, lSPCurLevel + RunV.gTimeElapsed / 1000);
		else lSPCurLevel = Math.Max(lSPLevel, lSPCurLevel - RunV.gTimeElapsed / 1000);
		
		PubF.DrawSimpleTexture(TexSP_ST_bg, 10, 80);
		PubF.DrawSimpleTexturePartial(TexSP_ST_bar, 14, 84, lAPCurLevel, 1);
		PubF.DrawSimpleTexture(TexSP_SP_bg, 10, 110);
		PubF.DrawSimpleTexturePartial(TexSP_SP_bar, 14, 114, Math.Min(1, lSPCurLevel), 1);
		
		if (RunV.gRacStatus != 8 || RunF.gRunSpeed[lHorseNo] <= 0) return;
		// The pace sign is drawn in status 8 while the horse is moving, and its frame changes
		// every 5 m run. From gRacRunDistance[4] on, only MAX or the lit good sign can appear,
		// never a warning.
		lFrame = (int)(RunF.gRunHor[lHorseNo] / 500) % 5;
		if (lSPLevel >= 0.995f) PubF.DrawSimpleTexture(TexSP_MAX, 230, 104);
		else if (RunF.gRunHor[lHorseNo] >= RunV.gRacRunDistance[4]) PubF.DrawSimpleTexture(TexSP_good_light, 230, 104);
		else if (lSPLevel > 0.95f) PubF.DrawSimpleTexture(TexSP_TooFast_Animat[lFrame], 230, 104);
		else if (lSPLevel < 0.85f) PubF.DrawSimpleTexture(TexSP_TooSlow_Animat[lFrame], 230, 104);
		else PubF.DrawSimpleTexture(TexSP_good, 230, 104);
	}
	
	/// <summary>
	/// The player's controls once the gate is open: faster/slower (whip buttons in the final run),
	/// left/right where steering is allowed, with a ripple for 200 ms after a press. A race watched
	/// without control offers the jump to the last 400 m.
	/// </summary>
	public virtual void Draw_Button(){
		bool lFinal;
		// Draws nothing outside the live race.
		if (RunV.gRacMode != 1) return;
		
		if (RunV.gRacControlView == false){
			// The Last 400 offer shows while the leader has started but not yet reached
			// gRacLastDistance[4], and only until lLast400 is set.
			if (lLast400 == false && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > 0 && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[4]){
				PubF.DrawSimpleTexture(TexGO_last_m_box, (int)(ButLast400.x), (int)(ButLast400.y));
				PubF.DrawText(TxtF.TXT_Last400, (int)ButLast400.x, (int)ButLast400.y + 10, (int)ButLast400.width, 30, TxtF.gFont_14_14, Color.white, PubF.gDefaultColor, 4);
			};
			return;
		};
		// Control buttons appear only after the gate delay is done.
		if (lGateDelateOK == false) return;
		
		// From gRacRunDistance[4] on, the same two places show the whip buttons instead of faster
		// and slower.
		lFinal = (RunV.gRacRunHor[RunV.gRacUserControlHorse] >= RunV.gRacRunDistance[4]);
		if (lFinal == true){
			PubF.DrawSimpleTexture(TexRA_btn_whip_R, (int)(lButtonUpRect.x), (int)(lButtonUpRect.y));
			PubF.DrawSimpleTexture(TexRA_btn_whip_L, (int)(lButtonDownRect.x), (int)(lButtonDownRect.y));
		} else {
			PubF.DrawSimpleTexture(TexRA_btn_fast, (int)(lButtonUpRect.x), (int)(lButtonUpRect.y));
			PubF.DrawSimpleTexture(TexRA_btn_slow, (int)(lButtonDownRect.x), (int)(lButtonDownRect.y));
		};
		// Steering is offered only in the bend range and never in a 1000 m race, the same range
		// where StartCalRunning charges for wide lanes.
		if (RunV.gRacDistance != 1000 && RunV.gRacRunHor[RunV.gRacUserControlHorse] >= RunV.gRacControlLFStart && RunV.gRacRunHor[RunV.gRacUserControlHorse] <= RunV.gRacControlLFEnd){
			PubF.DrawSimpleTexture(TexRA_btn_left, (int)(lButtonLeftRect.x), (int)(lButtonLeftRect.y));
			PubF.DrawSimpleTexture(TexRA_btn_right, (int)(lButtonRightRect.x), (int)(lButtonRightRect.y));
		};
		
		// Each ripple shows while its counter, set on a press, is above 0, and counts down by the
		// elapsed ms.
		if (lButtonUpInterval > 0){
			PubF.DrawSimpleTexture(TexRA_touch_ripple02, (int)(lButtonUpRect.x), (int)(lButtonUpRect.y));
			lButtonUpInterval -= RunV.gTimeElapsed;
		};
		if (lButtonDownInterval > 0){
			PubF.DrawSimpleTexture(TexRA_touch_ripple02, (int)(lButtonDownRect.x), (int)(lButtonDownRect.y));
			lButtonDownInterval -= RunV.gTimeElapsed;
		};
		if (lButtonLeftInterval > 0){
			PubF.DrawSimpleTexture(TexRA_touch_ripple01_s, (int)(lButtonLeftRect.x), (int)(lButtonLeftRect.y));
			lButtonLeftInterval -= RunV.gTimeElapsed;
		};
		if (lButtonRightInterval > 0){
			PubF.DrawSimpleTexture(TexRA_touch_ripple01_s, (int)(lButtonRightRect.x), (int)(lButtonRightRect.y));
			lButtonRightInterval -= RunV.gTimeElapsed;
		};
	}
	
	/// <summary>
	/// Called on both the race and result screens; each highlight is drawn while its counter is
	/// positive and counts down by the elapsed ms.
	/// </summary>
	public virtual void Draw_ButtonShrink(){
		if (!(lSHKLast400 <= 0)){
			PubF.DrawSimpleTexture(TexGO_last_m_box_light, (int)(ButLast400.x), (int)(ButLast400.y));
			lSHKLast400 -= RunV.gTimeElapsed;
		};
		if (!(lSHKCloseResult <= 0)){
			PubF.DrawSimpleTexture(TexRS_back_light, (int)(ButCloseResult.x), (int)(ButCloseResult.y));
			lSHKCloseResult -= RunV.gTimeElapsed;
		};
		if (!(lSHKChange <= 0)){
			PubF.DrawSimpleTexture(TexRD_change_btn_light, (int)(ButChange.x), (int)(ButChange.y));
			lSHKChange -= RunV.gTimeElapsed;
		};
	}
	
	/// <summary>
	/// The race clock (the leader's time) and the metres the player's horse (or the leader) has
	/// still to run, at the top right.
	/// </summary>
	public virtual void Display_RacTime(){
		// Shown from status 8 in the live race. The clock is the leader's, while the metres left
		// are the user's horse's when it is under control. E.g. a 1200 m race with the horse at
		// 95000 shows 25 m; past the post it stays at 0.
		int lHor;
		float lLeft;
		if (RunV.gRacMode != 1 || RunV.gRacStatus < 8) return;
		lHor = RunV.gRacRunSortHor[1];
		PubF.DrawText(RunF.DispRacTime(RunV.gRacRunTime[lHor], 0), 760, 80, 190, 36, TxtF.gFont_14_14, Color.white, PubF.gDefaultColor, 5);
		if (RunV.gRacControlView == true) lHor = RunV.gRacUserControlHorse;
		lLeft = (RunV.gRacDistance * 100 - RunF.gRunHor[lHor]) / 100;
		if (lLeft < 0) lLeft = 0;
		PubF.DrawText(PubF.CStr((int)lLeft) + TxtF.TXT_Meter, 760, 116, 190, 36, TxtF.gFont_14_14, Color.yellow, PubF.gDefaultColor, 5);
	}
	
	/// <summary>
	/// The margin to the horse in front as racing shows it: a nose to lengths (2.4 m a length).
	/// </summary>
	public virtual string getWinDistanceText(float lDistance){
		// The margin is in hundredths of a metre. Under 0.9 m, named margins are used: nose under
		// 0.15, short head under 0.3, head under 0.6, neck under 0.9. Beyond that, lengths of 240
		// are rounded to quarters, and over 30 lengths gives the Nil text.
		float lBody;
		int lWhole;
		float lPart;
		string lStr;
		if (lDistance <= 0) return TxtF.WIN_Level;
		if (lDistance < 15) return TxtF.WIN_Nose;
		if (lDistance < 30) return TxtF.WIN_ShortHead;
		if (lDistance < 60) return TxtF.WIN_Head;
		if (lDistance < 90) return TxtF.WIN_Neck;
		lBody = lDistance / 240;
		if (lBody > 30) return TxtF.WIN_Nil;
		if (lBody < 0.375f) return TxtF.WIN_1Over4;
		if (lBody < 0.625f) return TxtF.WIN_1Over2;
		if (lBody < 0.875f) return TxtF.WIN_3Over4;
		if (lBody < 1.125f) return TxtF.WIN_1Body;
		// Whole lengths plus the nearest quarter: 600 is 2.5 lengths, shown as 2 followed by the
		// half text; 700 is 2.92, rounded up to 3. A part under 0.125 shows the whole lengths
		// alone. From 0.875 up to 1.125 lengths, the single-length text is returned above without
		// WIN_Body.
		lWhole = (int)lBody;
		lPart = lBody - lWhole;
		lStr = PubF.CStr(lWhole);
		if (lPart >= 0.875f) lStr = PubF.CStr(lWhole + 1);
		else if (lPart >= 0.625f) lStr = lStr + " " + TxtF.WIN_3Over4;
		else if (lPart >= 0.375f) lStr = lStr + " " + TxtF.WIN_1Over2;
		else if (lPart >= 0.125f) lStr = lStr + " " + TxtF.WIN_1Over4;
		return lStr + TxtF.WIN_Body;
	}
	
	/// <summary>
	/// The result screen: every place with horse (or jockey) name, time and margin, the player's
	/// row in red; on the right the player's place, time, prize, jockey fee, credits won, rating
	/// change and the stat changes of the race. Close (ButCloseResult) is at the top right.
	/// </summary>
	public virtual void Draw_RacingResult(){
		// lWin is the user's place, from RunV.gResultRunNo. The Change button is drawn only when
		// gRaceListSelectJockeyAI is 1 and gWinHorseRun is not set.
		int k;
		int lHor;
		int lTop;
		int lWin = RunV.gResultRunNo;
		string lName;
		
		PubF.DrawSimpleTexture(TexRS_result_bg1, 0, 0);
		PubF.DrawText(ComHorseF.getRaceListValue(RunV.gRacNo, PubF.gRaceListArrID) + "  " + PubF.CStr(RunV.gRacDistance) + TxtF.TXT_Meter, 20, 20, 780, 40, TxtF.gFont_18_18, Color.white, PubF.gDefaultColor, 3);
		
		PubF.DrawText(TxtF.TXT_Rank, 30, 110, 60, 30, TxtF.gFont_11_11, Color.yellow, PubF.gDefaultColor, 3);
		PubF.DrawText(TxtF.TXT_No, 90, 110, 60, 30, TxtF.gFont_11_11, Color.yellow, PubF.gDefaultColor, 3);
		if (lDisplayJockey == true) PubF.DrawText(TxtF.TXT_JockeyName, 150, 110, 220, 30, TxtF.gFont_11_11, Color.yellow, PubF.gDefaultColor, 3);
		else PubF.DrawText(TxtF.TXT_HorseName, 150, 110, 220, 30, TxtF.gFont_11_11, Color.yellow, PubF.gDefaultColor, 3);
		PubF.DrawText(TxtF.TXT_FinishTime, 370, 110, 120, 30, TxtF.gFont_11_11, Color.yellow, PubF.gDefaultColor, 3);
		PubF.DrawText(TxtF.TXT_WinDistance, 490, 110, 120, 30, TxtF.gFont_11_11, Color.yellow, PubF.gDefaultColor, 3);
		if (RunV.gRaceListSelectJockeyAI == 1 && WinHorseF.gWinHorseRun == false){
			PubF.DrawSimpleTexture(TexRD_change_btn, (int)(ButChange.x), (int)(ButChange.y));
		};
		
		for (k=1;k<=RunV.gNoofRacingHorse;k++){
			// Rows follow the finishing order in gRacRunResult, 52 px apart from y 146. The user's
			// own row takes its name from HorseInfoF instead of the race record.
			lHor = RunV.gRacRunResult[k];
			lTop = 146 + (k - 1) * 52;
			if (lHor == RunV.gRacUserControlHorse) PubF.DrawSimpleTexture(TexRS_result_bar_red, 20, lTop);
			else PubF.DrawSimpleTexture(TexRS_result_bar, 20, lTop);
			if (lDisplayJockey == true) lName = RunF.gRacJockeyName[lHor];
			else if (lHor == RunV.gRacUserControlHorse) lName = HorseInfoF.gHORName[HorseInfoF.gCurHORNo];
			else lName = RunF.gRacHORName[lHor];
			PubF.DrawText(PubF.CStr(k), 30, lTop + 8, 60, 36, TxtF.gFont_14_14, Color.white, PubF.gDefaultColor, 3);
			PubF.DrawText(PubF.CStr(lHor), 90, lTop + 8, 60, 36, TxtF.gFont_14_14, Color.white, PubF.gDefaultColor, 3);
			PubF.DrawText(lName, 150, lTop + 8, 220, 36, TxtF.gFont_14_14, Color.white, PubF.gDefaultColor, 3);
			PubF.DrawText(RunF.DispRacTime(RunV.gRacRunTime[lHor], 1), 370, lTop + 8, 120, 36, TxtF.gFont_14_14, Color.white, PubF.gDefaultColor, 3);
			// Row k shows the margin stored on the horse one place ahead, so the winner's row has
			// none.
			if (k > 1) PubF.DrawText(getWinDistanceText(RunV.gRacRunWinDistance[RunV.gRacRunResult[k - 1]]), 490, lTop + 8, 120, 36, TxtF.gFont_14_14, Color.white, PubF.gDefaultColor, 3);
		};
		
		PubF.DrawSimpleTexture(TexRS_result_bg2, 630, 100);
		if (lWin == 1) PubF.DrawSimpleTexture(TexRS_WIN_sign, 650, 110);
		PubF.DrawText(TxtF.TXT_Rank + " " + PubF.CStr(lWin), 650, 150, 290, 36, TxtF.gFont_18_18, Color.yellow, PubF.gDefaultColor, 3);
		PubF.DrawText(TxtF.TXT_FinishTime + " " + lTotalTimeStr, 650, 190, 290, 30, TxtF.gFont_14_14, Color.white, PubF.gDefaultColor, 3);
		if (lSaveRecordTime > 0) PubF.DrawSimpleTexture(TexRS_new_record, 870, 186);
		PubF.DrawText(TxtF.TXT_Prize + " " + PubF.CStr(lWinCredits), 650, 226, 290, 30, TxtF.gFont_14_14, Color.white, PubF.gDefaultColor, 3);
		// The jockey fee is the prize minus the credits actually won, shown only when the user's
		// horse has a jockey id; e.g. a prize of 1000 with 800 won shows 200.
		if (RunV.gRacUserJockeyID[RunV.gRacUserControlHorse] > 0){
			PubF.DrawText(TxtF.TXT_JockeyPrize + " " + PubF.CStr(lWinCredits - gWinActualCredits), 650, 262, 290, 30, TxtF.gFont_14_14, Color.white, PubF.gDefaultColor, 3);
		};
		PubF.DrawText("+" + PubF.CStr(gWinActualCredits), 650, 298, 290, 30, TxtF.gFont_14_14, Color.yellow, PubF.gDefaultColor, 3);
		if (gHaveCreditsX2 > 0) PubF.DrawSimpleTexture(TexSH_x2, 870, 294);
		
		// The arrow compares the current rating with lOldHORPoint; an equal rating shows no arrow.
		PubF.DrawText(TxtF.TXT_Rating + " " + PubF.CStr(lOldHORPoint) + " > " + PubF.CStr(HorseInfoF.gHORPoint[HorseInfoF.gCurHORNo]), 650, 334, 260, 30, TxtF.gFont_14_14, Color.white, PubF.gDefaultColor, 3);
		if (HorseInfoF.gHORPoint[HorseInfoF.gCurHORNo] > lOldHORPoint) PubF.DrawSimpleTexture(TexTR_arrow_up, 910, 330);
		else if (HorseInfoF.gHORPoint[HorseInfoF.gCurHORNo] < lOldHORPoint) PubF.DrawSimpleTexture(TexTR_arrow_down, 910, 330);
		
		// The seven changes of the race in lHorseChange's order.
		string[] lLabel = new string[] {TxtF.TXT_Speed, TxtF.TXT_Stamina, TxtF.TXT_Start, TxtF.TXT_Turn, TxtF.TXT_Temper, TxtF.TXT_AllowTrain, TxtF.TXT_Weight};
		lTop = 372;
		// Each character of lHorseChange flags the label at its position: '1' shows the up arrow,
		// any other positive digit the down arrow, and '0' hides the row. Shown rows stack 32 px
		// apart, and a shorter string shows fewer rows.
		for (k=0;k<lLabel.Length && k<lHorseChange.Length;k++){
			int lFlag = lHorseChange[k] - '0';
			if (lFlag <= 0) continue;
			PubF.DrawText(lLabel[k], 650, lTop, 200, 30, TxtF.gFont_11_11, Color.white, PubF.gDefaultColor, 3);
			if (lFlag == 1) PubF.DrawSimpleTexture(TexTR_arrow_up, 850, lTop - 3);
			else PubF.DrawSimpleTexture(TexTR_arrow_down, 850, lTop - 3);
			lTop += 32;
		};
	}
	#endregion
}
