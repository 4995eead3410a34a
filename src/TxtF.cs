/*
 * Holds the game's display strings and text-scale vectors in static fields that any code can read,
 * and fills them for the language code in PubF.gLang. Init_Text is the entry point. It first sets
 * the scale vectors through Init_Font, then runs the one text method that matches a language code
 * from 1 to 5. Because every field is static, one call changes what every reader sees, and a value
 * stays until a later call overwrites it. Init_NameFont stands apart and changes no field: it
 * returns a scale for a size code and a language code.
 */
using System;
using UnityEngine;

[Serializable]
public class TxtF : MonoBehaviour
{
	/// <summary>
	/// Strings initialised to String.Empty read as empty text until a text method assigns them, so
	/// reading one before Init_Text gives an empty string rather than null.
	/// </summary>
	[NonSerialized]
	public static String Adv_10 = String.Empty;

	[NonSerialized]
	public static String Adv_10_ToHorse = String.Empty;

	[NonSerialized]
	public static String Adv_10_WaitHorse = String.Empty;

	/// <summary>
	/// Short captions such as Purchase or Retire in English. Like the other strings, each keeps its
	/// value across calls until a text method writes it again.
	/// </summary>
	[NonSerialized]
	public static String Tag_Purchase = String.Empty;

	[NonSerialized]
	public static String Tag_HorseDetail = String.Empty;

	[NonSerialized]
	public static String Tag_Train = String.Empty;

	[NonSerialized]
	public static String Tag_Item = String.Empty;

	[NonSerialized]
	public static String Tag_Race = String.Empty;

	[NonSerialized]
	public static String Tag_Retire = String.Empty;

	/// <summary>
	/// TRM_Msg1 to TRM_Msg10 have no initializer, unlike most strings here, so they hold null until
	/// a text method assigns them. Calling a member such as Length on one before then throws
	/// NullReferenceException.
	/// </summary>
	[NonSerialized]
	public static String TRM_Msg1;

	[NonSerialized]
	public static String TRM_Msg2;

	[NonSerialized]
	public static String TRM_Msg3;

	[NonSerialized]
	public static String TRM_Msg4;

	[NonSerialized]
	public static String TRM_Msg5;

	[NonSerialized]
	public static String TRM_Msg6;

	[NonSerialized]
	public static String TRM_Msg7;

	[NonSerialized]
	public static String TRM_Msg8;

	[NonSerialized]
	public static String TRM_Msg9;

	[NonSerialized]
	public static String TRM_Msg10;

	/// <summary>
	/// Attribute and detail labels, from TXT_Speed down to TXT_GoldHorse. Several of them hold the
	/// same text under different names, and each can be reworded without touching the others.
	/// </summary>
	[NonSerialized]
	public static String TXT_Speed = String.Empty;

	[NonSerialized]
	public static String TXT_Stamina = String.Empty;

	[NonSerialized]
	public static String TXT_Start = String.Empty;

	[NonSerialized]
	public static String TXT_Turn = String.Empty;

	[NonSerialized]
	public static String TXT_Temper = String.Empty;

	[NonSerialized]
	public static String TXT_OptimalDistance = String.Empty;

	[NonSerialized]
	public static String TXT_Distance = String.Empty;

	[NonSerialized]
	public static String TXT_Sex = String.Empty;

	[NonSerialized]
	public static String TXT_SexM = String.Empty;

	[NonSerialized]
	public static String TXT_SexF = String.Empty;

	[NonSerialized]
	public static String TXT_Weight = String.Empty;

	[NonSerialized]
	public static String TXT_AllowTrain = String.Empty;

	[NonSerialized]
	public static String TXT_Age = String.Empty;

	[NonSerialized]
	public static String TXT_Rating = String.Empty;

	[NonSerialized]
	public static String TXT_Style = String.Empty;

	[NonSerialized]
	public static String TXT_Father = String.Empty;

	[NonSerialized]
	public static String TXT_Mother = String.Empty;

	[NonSerialized]
	public static String TXT_Meter = String.Empty;

	[NonSerialized]
	public static String TXT_GLand = String.Empty;

	[NonSerialized]
	public static String TXT_DLand = String.Empty;

	[NonSerialized]
	public static String TXT_Valid_Race = String.Empty;

	/// <summary>
	/// Race-condition captions; Init_EnglishText pairs each one with its number, for example
	/// TXT_Race22 gets "Win R22".
	/// </summary>
	[NonSerialized]
	public static String TXT_Rating100 = String.Empty;

	[NonSerialized]
	public static String TXT_Rating130 = String.Empty;

	[NonSerialized]
	public static String TXT_Race16 = String.Empty;

	[NonSerialized]
	public static String TXT_Race22 = String.Empty;

	[NonSerialized]
	public static String TXT_Race25 = String.Empty;

	[NonSerialized]
	public static String TXT_Race30 = String.Empty;

	[NonSerialized]
	public static String TXT_Win3 = String.Empty;

	[NonSerialized]
	public static String TXT_A4 = String.Empty;

	[NonSerialized]
	public static String TXT_HorseName = String.Empty;

	[NonSerialized]
	public static String TXT_JockeyName = String.Empty;

	[NonSerialized]
	public static String TXT_Draw = String.Empty;

	[NonSerialized]
	public static String TXT_RunningStyle = String.Empty;

	[NonSerialized]
	public static String TXT_Ability = String.Empty;

	[NonSerialized]
	public static String TXT_Chance = String.Empty;

	[NonSerialized]
	public static String TXT_OverWeight = String.Empty;

	[NonSerialized]
	public static String TXT_LessWeight = String.Empty;

	[NonSerialized]
	public static String TXT_GatePerform = String.Empty;

	[NonSerialized]
	public static String TXT_SpeedUp = String.Empty;

	[NonSerialized]
	public static String TXT_SlowDown = String.Empty;

	[NonSerialized]
	public static String TXT_Whip = String.Empty;

	/// <summary>
	/// Init_EnglishText assigns TXT_Last400 twice with the same text. The later write is the one
	/// that stays, so a wording change must go into both lines.
	/// </summary>
	[NonSerialized]
	public static String TXT_Last400 = String.Empty;

	[NonSerialized]
	public static String TXT_Rank = String.Empty;

	[NonSerialized]
	public static String TXT_No = String.Empty;

	[NonSerialized]
	public static String TXT_WinDistance = String.Empty;

	[NonSerialized]
	public static String TXT_FinishTime = String.Empty;

	[NonSerialized]
	public static String TXT_SectionalTime = String.Empty;

	[NonSerialized]
	public static String TXT_WT = String.Empty;

	[NonSerialized]
	public static String TXT_JockeyPrize = String.Empty;

	[NonSerialized]
	public static String TXT_Prize = String.Empty;

	[NonSerialized]
	public static String TXT_RecordTime = String.Empty;

	[NonSerialized]
	public static String TXT_RecordTimeMe = String.Empty;

	[NonSerialized]
	public static String TXT_RecordTimeAI = String.Empty;

	[NonSerialized]
	public static String TXT_UserName = String.Empty;

	[NonSerialized]
	public static String TXT_NoofHorse = String.Empty;

	[NonSerialized]
	public static String TXT_TopJockey = String.Empty;

	[NonSerialized]
	public static String TXT_TopAI = String.Empty;

	[NonSerialized]
	public static String TXT_JockeyRecord = String.Empty;

	[NonSerialized]
	public static String TXT_TrainerRecord = String.Empty;

	[NonSerialized]
	public static String TXT_Jockey = String.Empty;

	[NonSerialized]
	public static String TXT_Trainer = String.Empty;

	[NonSerialized]
	public static String TXT_HorseRecord = String.Empty;

	[NonSerialized]
	public static String TXT_FacebookFriend = String.Empty;

	[NonSerialized]
	public static String TXT_LoginID = String.Empty;

	[NonSerialized]
	public static String TXT_AddFriend = String.Empty;

	[NonSerialized]
	public static String TXT_FriendLoginID = String.Empty;

	[NonSerialized]
	public static String TXT_GoldHorse = String.Empty;

	[NonSerialized]
	public static String TXT_ChampTitle = String.Empty;

	[NonSerialized]
	public static String TXT_JChampTitle = String.Empty;

	[NonSerialized]
	public static String TXT_ChampHistoryTitle = String.Empty;

	[NonSerialized]
	public static String TXT_JChampHistoryTitle = String.Empty;

	/// <summary>
	/// Seven slots indexed by championship number. Init_EnglishText fills slots 1 to 6 and never
	/// writes slot 0, so slot 0 stays null. TXT_JHorseChampTitle below uses the same indices for
	/// the jockey titles.
	/// </summary>
	[NonSerialized]
	public static String[] TXT_HorseChampTitle = new String[7];

	[NonSerialized]
	public static String[] TXT_JHorseChampTitle = new String[7];

	[NonSerialized]
	public static String TXT_ChampPeriod = String.Empty;

	[NonSerialized]
	public static String TXT_SysInfo = String.Empty;

	[NonSerialized]
	public static String TXT_Events = String.Empty;

	[NonSerialized]
	public static String TXT_HorseGlass = String.Empty;

	[NonSerialized]
	public static String TXT_CupChampTitle = String.Empty;

	[NonSerialized]
	public static String TXT_JCupChampTitle = String.Empty;

	[NonSerialized]
	public static String TXT_CupChampBestRecord = String.Empty;

	[NonSerialized]
	public static String TXT_StartCupChamp = String.Empty;

	[NonSerialized]
	public static String TXT_CupChampTempRecord = String.Empty;

	[NonSerialized]
	public static String TXT_CupChampStop = String.Empty;

	[NonSerialized]
	public static String TXT_CupChampTotalAI = String.Empty;

	[NonSerialized]
	public static String TXT_CupChampTotalJockey = String.Empty;

	[NonSerialized]
	public static String TXT_CupChampHistoryTitle = String.Empty;

	[NonSerialized]
	public static String TXT_JCupChampHistoryTitle = String.Empty;

	[NonSerialized]
	public static String TXT_FindPlayer = String.Empty;

	[NonSerialized]
	public static String TXT_SelectRegion = String.Empty;

	/// <summary>
	/// Five slots indexed by language code. Init_EnglishText sets slots 1 to 4 and leaves slot 0
	/// null. Each value it stores begins with the digit of its own slot.
	/// </summary>
	[NonSerialized]
	public static String[] TXT_DisplayLangOnly = new String[5];

	[NonSerialized]
	public static String TXT_KeyCode = String.Empty;

	[NonSerialized]
	public static String TXT_WinHorseName = String.Empty;

	[NonSerialized]
	public static String TXT_WinHorseDistance = String.Empty;

	[NonSerialized]
	public static String TXT_WinHorseStatus = String.Empty;

	[NonSerialized]
	public static String TXT_WinHorseRegister = String.Empty;

	[NonSerialized]
	public static String TXT_WinHorseBegin = String.Empty;

	[NonSerialized]
	public static String TXT_WinHorseSemi1 = String.Empty;

	[NonSerialized]
	public static String TXT_WinHorseSemi2 = String.Empty;

	[NonSerialized]
	public static String TXT_WinHorseFinal = String.Empty;

	[NonSerialized]
	public static String TXT_WinHorseReady = String.Empty;

	[NonSerialized]
	public static String TXT_WinHorseRegisterCut = String.Empty;

	[NonSerialized]
	public static String TXT_WinHorseStart = String.Empty;

	[NonSerialized]
	public static String TXT_WinHorseRegHorse = String.Empty;

	/// <summary>
	/// WIN_Level to WIN_Lost also have no initializer and stay null until a text method runs. In
	/// English they hold the winning-margin words and fractions that Init_EnglishText assigns.
	/// </summary>
	[NonSerialized]
	public static String WIN_Level;

	[NonSerialized]
	public static String WIN_Nose;

	[NonSerialized]
	public static String WIN_ShortHead;

	[NonSerialized]
	public static String WIN_Head;

	[NonSerialized]
	public static String WIN_Neck;

	[NonSerialized]
	public static String WIN_1Over4;

	[NonSerialized]
	public static String WIN_1Over2;

	[NonSerialized]
	public static String WIN_3Over4;

	[NonSerialized]
	public static String WIN_1Body;

	[NonSerialized]
	public static String WIN_Body;

	[NonSerialized]
	public static String WIN_Nil;

	[NonSerialized]
	public static String WIN_Lost;

	/// <summary>
	/// Labels for the trainer-instruction and sectional-split screens. TXT_Last400 is declared
	/// earlier but is assigned again alongside these.
	/// </summary>
	[NonSerialized]
	public static String TXT_RunAI = String.Empty;

	[NonSerialized]
	public static String TXT_First400 = String.Empty;

	[NonSerialized]
	public static String TXT_Last800 = String.Empty;

	[NonSerialized]
	public static String TXT_TRPos = String.Empty;

	[NonSerialized]
	public static String TXT_ClickSpeed = String.Empty;

	[NonSerialized]
	public static String TXT_Last300 = String.Empty;

	[NonSerialized]
	public static String TXT_Last200 = String.Empty;

	[NonSerialized]
	public static String TXT_Last100 = String.Empty;

	[NonSerialized]
	public static String TXT_RunAIInside = String.Empty;

	[NonSerialized]
	public static String TXT_RunAIMiddle = String.Empty;

	[NonSerialized]
	public static String TXT_RunAIOutSide = String.Empty;

	[NonSerialized]
	public static String TXT_RunAIHitFast = String.Empty;

	[NonSerialized]
	public static String TXT_RunAIHitMedium = String.Empty;

	[NonSerialized]
	public static String TXT_RunAIHitSlow = String.Empty;

	/// <summary>
	/// Names and detail texts for three boosts. In English, TXT_FastTrain and TXT_FastTrainDetail
	/// get the same words, and the two ExtendLife texts differ only in letter case.
	/// </summary>
	[NonSerialized]
	public static String TXT_FastTrain = String.Empty;

	[NonSerialized]
	public static String TXT_ExtendLife = String.Empty;

	[NonSerialized]
	public static String TXT_BlueFire = String.Empty;

	[NonSerialized]
	public static String TXT_FastTrainDetail = String.Empty;

	[NonSerialized]
	public static String TXT_ExtendLifeDetail = String.Empty;

	[NonSerialized]
	public static String TXT_BlueFireDetail = String.Empty;

	[NonSerialized]
	public static String TXT_FirstHorse = String.Empty;

	/// <summary>
	/// Shop captions. Shop_CountDown and Shop_PayFinishGiftHorse end with a space that belongs to
	/// the value.
	/// </summary>
	[NonSerialized]
	public static String Shop_PayNow = String.Empty;

	[NonSerialized]
	public static String Shop_FirstHorse1 = String.Empty;

	[NonSerialized]
	public static String Shop_PayFinishGiftHorse = String.Empty;

	[NonSerialized]
	public static String Shop_PayFreeHorse = String.Empty;

	[NonSerialized]
	public static String Shop_PayFreeHorse2 = String.Empty;

	[NonSerialized]
	public static String Shop_BuyHorseTitle = String.Empty;

	[NonSerialized]
	public static String Shop_CountDown = String.Empty;

	/// <summary>
	/// Scale vectors written by Init_Font. Before the first call each one is the default Vector3,
	/// (0, 0, 0). The digits in a name do not fix its value; the numbers come from the Init_Font
	/// branch for the current language code.
	/// </summary>
	[NonSerialized]
	public static Vector3 gFont_1_1_2;

	[NonSerialized]
	public static Vector3 gFont_08_08;

	[NonSerialized]
	public static Vector3 gFont_08_08_J;

	[NonSerialized]
	public static Vector3 gFont_11_12;

	[NonSerialized]
	public static Vector3 gFont_11_11;

	[NonSerialized]
	public static Vector3 gFont_14_14;

	[NonSerialized]
	public static Vector3 gFont_15_15;

	[NonSerialized]
	public static Vector3 gFont_18_18;

	[NonSerialized]
	public static Vector3 gFont_08_1_2;

	[NonSerialized]
	public static Vector3 gFont_09_1_2;

	[NonSerialized]
	public static Vector3 gFont_12_12_2;

	[NonSerialized]
	public static Vector3 gFont_1_1;

	[NonSerialized]
	public static Vector3 gFont_18_18_1;

	[NonSerialized]
	public static Vector3 gFont_15_15_2;

	[NonSerialized]
	public static Vector3 gFont_09_09;

	[NonSerialized]
	public static Vector3 gFont_11_11_J;

	[NonSerialized]
	public static Vector3 gFont_1_1_J;

	/// <summary>
	/// Message texts. Several come in numbered pairs, such as MSG_NewUser1 and MSG_NewUser2, where
	/// English puts all the words in the first and sets the second to String.Empty.
	/// </summary>
	[NonSerialized]
	public static String MSG_NewUser1 = String.Empty;

	[NonSerialized]
	public static String MSG_NewUser2 = String.Empty;

	[NonSerialized]
	public static String MSG_ConfirmGiveup1 = String.Empty;

	[NonSerialized]
	public static String MSG_NoCoin1 = String.Empty;

	[NonSerialized]
	public static String MSG_NoSpace = String.Empty;

	[NonSerialized]
	public static String MSG_Disconnect = String.Empty;

	[NonSerialized]
	public static String MSG_DataError = String.Empty;

	[NonSerialized]
	public static String MSG_LoginFault1 = String.Empty;

	[NonSerialized]
	public static String MSG_LoginFault2 = String.Empty;

	[NonSerialized]
	public static String MSG_NoCredit = String.Empty;

	[NonSerialized]
	public static String MSG_ConfirmRegister = String.Empty;

	[NonSerialized]
	public static String MSG_HorseNotFull = String.Empty;

	[NonSerialized]
	public static String MSG_SelectJockey = String.Empty;

	[NonSerialized]
	public static String MSG_HorseTooBad = String.Empty;

	[NonSerialized]
	public static String MSG_Carrot = String.Empty;

	[NonSerialized]
	public static String MSG_EatGrass1 = String.Empty;

	[NonSerialized]
	public static String MSG_EatGrass2 = String.Empty;

	[NonSerialized]
	public static String MSG_BigCarrot = String.Empty;

	[NonSerialized]
	public static String MSG_VTM = String.Empty;

	[NonSerialized]
	public static String MSG_Wheat = String.Empty;

	[NonSerialized]
	public static String MSG_Beer = String.Empty;

	[NonSerialized]
	public static String MSG_Mints = String.Empty;

	[NonSerialized]
	public static String MSG_Ginseng = String.Empty;

	[NonSerialized]
	public static String MSG_TrainRun1 = String.Empty;

	[NonSerialized]
	public static String MSG_TrainRun2 = String.Empty;

	[NonSerialized]
	public static String MSG_TrainRun3 = String.Empty;

	[NonSerialized]
	public static String MSG_FrontRun1 = String.Empty;

	[NonSerialized]
	public static String MSG_FrontRun2 = String.Empty;

	[NonSerialized]
	public static String MSG_BackRun1 = String.Empty;

	[NonSerialized]
	public static String MSG_BackRun2 = String.Empty;

	[NonSerialized]
	public static String MSG_GateRun1 = String.Empty;

	[NonSerialized]
	public static String MSG_GateRun2 = String.Empty;

	[NonSerialized]
	public static String MSG_NotUpgradeItem = String.Empty;

	[NonSerialized]
	public static String MSG_ItemIsTop = String.Empty;

	[NonSerialized]
	public static String MSG_Age10Retire = String.Empty;

	[NonSerialized]
	public static String MSG_SystemError = String.Empty;

	[NonSerialized]
	public static String MSG_AccountBlock = String.Empty;

	[NonSerialized]
	public static String MSG_NameLength = String.Empty;

	[NonSerialized]
	public static String MSG_UserNameLength = String.Empty;

	[NonSerialized]
	public static String MSG_StopShop = String.Empty;

	[NonSerialized]
	public static String MSG_BuySuccess = String.Empty;

	[NonSerialized]
	public static String MSG_BuyError = String.Empty;

	[NonSerialized]
	public static String MSG_BuyWait = String.Empty;

	[NonSerialized]
	public static String MSG_PostFacebook = String.Empty;

	[NonSerialized]
	public static String MSG_PostUserFacebook = String.Empty;

	[NonSerialized]
	public static String MSG_PostCupWinFacebook = String.Empty;

	[NonSerialized]
	public static String MSG_RacingFirstTime1 = String.Empty;

	[NonSerialized]
	public static String MSG_RacingFirstTime2 = String.Empty;

	[NonSerialized]
	public static String MSG_PostFacebookError = String.Empty;

	[NonSerialized]
	public static String MSG_ConnectFacebookError = String.Empty;

	[NonSerialized]
	public static String MSG_FirstRegDoubleItem = String.Empty;

	[NonSerialized]
	public static String MSG_GetFreeDiamonds = String.Empty;

	[NonSerialized]
	public static String MSG_PostFBGetCredits = String.Empty;

	[NonSerialized]
	public static String MSG_PaymentRetry = String.Empty;

	[NonSerialized]
	public static String MSG_ResultErrorRetry = String.Empty;

	[NonSerialized]
	public static String MSG_ResultError = String.Empty;

	[NonSerialized]
	public static String MSG_ResultConnectErrorRetry = String.Empty;

	[NonSerialized]
	public static String MSG_ResultConnectError = String.Empty;

	[NonSerialized]
	public static String MSG_InputMemberID = String.Empty;

	[NonSerialized]
	public static String MSG_MemberIDNotFound = String.Empty;

	[NonSerialized]
	public static String MSG_MemberIDExist = String.Empty;

	[NonSerialized]
	public static String MSG_MemberIDOK = String.Empty;

	[NonSerialized]
	public static String MSG_DeleteMember = String.Empty;

	[NonSerialized]
	public static String MSG_FacebookLogout = String.Empty;

	[NonSerialized]
	public static String MSG_BuyItemX3 = String.Empty;

	[NonSerialized]
	public static String MSG_BuyOver100_1 = String.Empty;

	[NonSerialized]
	public static String MSG_BuyOver100_2 = String.Empty;

	[NonSerialized]
	public static String MSG_BuyHorseFromGift = String.Empty;

	[NonSerialized]
	public static String MSG_TransferHorse = String.Empty;

	[NonSerialized]
	public static String MSG_CannotTransferHorse = String.Empty;

	[NonSerialized]
	public static String MSG_NotTransfer = String.Empty;

	[NonSerialized]
	public static String MSG_BuyHorseFromGiftError = String.Empty;

	[NonSerialized]
	public static String MSG_TransferHorseSuccess = String.Empty;

	[NonSerialized]
	public static String MSG_CupChampNotStart = String.Empty;

	[NonSerialized]
	public static String MSG_CupChampFinish = String.Empty;

	[NonSerialized]
	public static String MSG_ConfirmStartCupChamp = String.Empty;

	[NonSerialized]
	public static String MSG_CupChampPeriod = String.Empty;

	[NonSerialized]
	public static String MSG_PleaseLoginFirst = String.Empty;

	[NonSerialized]
	public static String MSG_ConfirmSelectFlag = String.Empty;

	[NonSerialized]
	public static String MSG_KeyCodeNotFound = String.Empty;

	[NonSerialized]
	public static String MSG_KeyCodeUsed = String.Empty;

	[NonSerialized]
	public static String MSG_Registered = String.Empty;

	[NonSerialized]
	public static String MSG_HorseRegisterOneTime = String.Empty;

	[NonSerialized]
	public static String MSG_HorseDistanceError = String.Empty;

	[NonSerialized]
	public static String MSG_HorseWinG1 = String.Empty;

	[NonSerialized]
	public static String MSG_RegisterWinHorse = String.Empty;

	[NonSerialized]
	public static String MSG_RegisterTimeup = String.Empty;

	[NonSerialized]
	public static String MSG_RaceNotStart = String.Empty;

	[NonSerialized]
	public static String MSG_NoHorseRegister = String.Empty;

	[NonSerialized]
	public static String MSG_ConfirmQuit = String.Empty;

	[NonSerialized]
	public static String MSG_SchText = String.Empty;

	/// <summary>
	/// Button captions; some share their text with other fields (BTN_Register and BTN_RegisterRace
	/// both read "Register" in English) yet stay separate fields.
	/// </summary>
	[NonSerialized]
	public static String BTN_BuyHorse = String.Empty;

	[NonSerialized]
	public static String BTN_BuyHorseConfirm = String.Empty;

	[NonSerialized]
	public static String BTN_BuyHorseGiveup = String.Empty;

	[NonSerialized]
	public static String BTN_Carrot = String.Empty;

	[NonSerialized]
	public static String BTN_EatGrass = String.Empty;

	[NonSerialized]
	public static String BTN_BigCarrot = String.Empty;

	[NonSerialized]
	public static String BTN_VTM = String.Empty;

	[NonSerialized]
	public static String BTN_Wheat = String.Empty;

	[NonSerialized]
	public static String BTN_Beer = String.Empty;

	[NonSerialized]
	public static String BTN_Mints = String.Empty;

	[NonSerialized]
	public static String BTN_Ginseng = String.Empty;

	[NonSerialized]
	public static String BTN_TrainRun1 = String.Empty;

	[NonSerialized]
	public static String BTN_TrainRun2 = String.Empty;

	[NonSerialized]
	public static String BTN_TrainRun3 = String.Empty;

	[NonSerialized]
	public static String BTN_FrontRun = String.Empty;

	[NonSerialized]
	public static String BTN_BackRun = String.Empty;

	[NonSerialized]
	public static String BTN_GateRun = String.Empty;

	[NonSerialized]
	public static String BTN_RegisterRace = String.Empty;

	[NonSerialized]
	public static String BTN_ChangeJockey = String.Empty;

	[NonSerialized]
	public static String BTN_MeJockey = String.Empty;

	[NonSerialized]
	public static String BTN_Run = String.Empty;

	[NonSerialized]
	public static String BTN_NormalTrain = String.Empty;

	[NonSerialized]
	public static String BTN_SpecialTrain = String.Empty;

	[NonSerialized]
	public static String BTN_SD = String.Empty;

	[NonSerialized]
	public static String BTN_HD = String.Empty;

	[NonSerialized]
	public static String BTN_Register = String.Empty;

	[NonSerialized]
	public static String BTN_Confirm = String.Empty;

	[NonSerialized]
	public static String BTN_JockeyRank = String.Empty;

	[NonSerialized]
	public static String BTN_TrainerRank = String.Empty;

	[NonSerialized]
	public static String BTN_FullCupWin = String.Empty;

	[NonSerialized]
	public static String BTN_FacebookRecord = String.Empty;

	[NonSerialized]
	public static String BTN_CupWinMe = String.Empty;

	[NonSerialized]
	public static String BTN_CupWinAI = String.Empty;

	[NonSerialized]
	public static String BTN_Championship = String.Empty;

	[NonSerialized]
	public static String BTN_WorldRanking = String.Empty;

	[NonSerialized]
	public static String BTN_TransferHorse = String.Empty;

	[NonSerialized]
	public static String BTN_HorseChamp = String.Empty;

	[NonSerialized]
	public static String BTN_CupWinChamp = String.Empty;

	[NonSerialized]
	public static String BTN_UserGroupChamp = String.Empty;

	[NonSerialized]
	public static String BTN_RLSelectJockey = String.Empty;

	[NonSerialized]
	public static String BTN_RLSelectAI = String.Empty;

	/// <summary>
	/// Each IRE_ array holds one requirement split into two parts: index 0 is the first part and
	/// index 1 the second.
	/// </summary>
	[NonSerialized]
	public static String[] IRE_NoValidDistance = new String[2];

	[NonSerialized]
	public static String[] IRE_RunDerby = new String[2];

	[NonSerialized]
	public static String[] IRE_Age4 = new String[2];

	[NonSerialized]
	public static String[] IRE_Point100 = new String[2];

	[NonSerialized]
	public static String[] IRE_Point130 = new String[2];

	[NonSerialized]
	public static String[] IRE_Win1G3 = new String[2];

	[NonSerialized]
	public static String[] IRE_Win3W = new String[2];

	[NonSerialized]
	public static String[] IRE_Win1G1 = new String[2];

	[NonSerialized]
	public static String[] IRE_Win3G1 = new String[2];

	[NonSerialized]
	public static String[] IRE_WinRace16 = new String[2];

	[NonSerialized]
	public static String[] IRE_WinRace22 = new String[2];

	[NonSerialized]
	public static String[] IRE_WinRace25 = new String[2];

	[NonSerialized]
	public static String[] IRE_WinRace30 = new String[2];

	/// <summary>
	/// Eighteen slots indexed by event number. Init_EnglishText fills 1 to 17 and leaves slot 0
	/// null.
	/// </summary>
	[NonSerialized]
	public static String[] EVE_Event = new String[18];

	[NonSerialized]
	public static String MSG_DataSaveError = String.Empty;

	/// <summary>
	/// Sets every scale first, then picks one text method by PubF.gLang, following the method
	/// names: 1 English, 2 Chinese, 3 Japanese, 4 simplified Chinese, 5 Korean. For any other code
	/// no text method runs, so every string keeps its current value. Strings that the chosen method
	/// leaves unassigned also keep what they held, which after an earlier call may be text from
	/// another language.
	/// </summary>
	public static void Init_Text()
	{
		// Runs before the language test, so the six language-independent vectors are set even when
		// gLang matches no text branch.
		Init_Font(PubF.gLang);
		// The codes are tested in order from 1 to 5, and only the first match runs; the branches
		// never chain into each other.
		if (PubF.gLang == 1)
		{
			Init_EnglishText();
		}
		else if (PubF.gLang == 2)
		{
			Init_ChineseText();
		}
		else if (PubF.gLang == 3)
		{
			Init_JapaneseText();
		}
		else if (PubF.gLang == 4)
		{
			Init_SimpChineseText();
		}
		else if (PubF.gLang == 5)
		{
			Init_KoreaText();
		}
	}

	/// <summary>
	/// Sets the scale vectors in two groups. Six of them get the same values for every lLang, and
	/// they alone have a nonzero third component: 2, or 1 for gFont_18_18_1. The other eleven come
	/// from a branch per language and all have z 0. Codes 3 and 5 share one branch, and codes 2 and
	/// 4 have separate branches with equal numbers. For any other lLang those eleven keep their
	/// previous values, which are (0, 0, 0) if nothing has set them yet.
	/// </summary>
	public static void Init_Font(int lLang)
	{
		// Set outside the branches, so these six hold the same numbers in every language, and a
		// call with an unknown lLang still sets them.
		gFont_1_1_2 = new Vector3(1f, 1f, 2f);
		gFont_08_1_2 = new Vector3(0.9f, 1f, 2f);
		gFont_09_1_2 = new Vector3(0.9f, 1f, 2f);
		gFont_12_12_2 = new Vector3(1.2f, 1.2f, 2f);
		gFont_15_15_2 = new Vector3(1.5f, 1.5f, 2f);
		gFont_18_18_1 = new Vector3(1.8f, 1.8f, 1f);

		// English mostly uses smaller scales than the other branches. For example, gFont_14_14 is
		// (1.15, 1.15, 0) here but (1.4, 1.4, 0) under code 2, and gFont_1_1 is (0.8, 1, 0) here
		// against (1, 1, 0).
		if (lLang == 1)
		{
			// In this branch each _J vector equals its plain partner; gFont_08_08 and
			// gFont_08_08_J are both (0.83, 0.85, 0).
			gFont_08_08 = new Vector3(0.83f, 0.85f, 0f);
			gFont_08_08_J = new Vector3(0.83f, 0.85f, 0f);
			gFont_09_09 = new Vector3(0.9f, 0.9f, 0f);
			gFont_11_12 = new Vector3(1f, 1.1f, 0f);
			gFont_11_11 = new Vector3(1f, 1f, 0f);
			gFont_11_11_J = new Vector3(1f, 1f, 0f);
			gFont_1_1_J = new Vector3(1f, 1f, 0f);
			gFont_14_14 = new Vector3(1.15f, 1.15f, 0f);
			gFont_15_15 = new Vector3(1.3f, 1.3f, 0f);
			gFont_18_18 = new Vector3(1.6f, 1.6f, 0f);
			gFont_1_1 = new Vector3(0.8f, 1f, 0f);
		}
		else if (lLang == 2)
		{
			gFont_08_08 = new Vector3(1.15f, 1.1f, 0f);
			gFont_08_08_J = new Vector3(1.15f, 1.1f, 0f);
			gFont_09_09 = new Vector3(1.15f, 1.1f, 0f);
			gFont_11_12 = new Vector3(1.4f, 1.4f, 0f);
			gFont_11_11 = new Vector3(1.15f, 1.1f, 0f);
			gFont_11_11_J = new Vector3(1.15f, 1.1f, 0f);
			gFont_1_1_J = new Vector3(1.15f, 1.1f, 0f);
			gFont_14_14 = new Vector3(1.4f, 1.4f, 0f);
			gFont_15_15 = new Vector3(1.5f, 1.5f, 0f);
			gFont_18_18 = new Vector3(1.8f, 1.8f, 0f);
			gFont_1_1 = new Vector3(1f, 1f, 0f);
		}
		else if (lLang == 3 || lLang == 5)
		{
			gFont_08_08 = new Vector3(1.15f, 1.1f, 0f);
			gFont_08_08_J = new Vector3(0.9f, 0.92f, 0f);
			gFont_09_09 = new Vector3(1f, 1f, 0f);
			gFont_11_12 = new Vector3(0.98f, 1.1f, 0f);
			gFont_11_11 = new Vector3(1.1f, 1.1f, 0f);
			gFont_11_11_J = new Vector3(0.85f, 1.1f, 0f);
			gFont_1_1_J = new Vector3(0.8f, 1.1f, 0f);
			gFont_14_14 = new Vector3(1.15f, 1.15f, 0f);
			gFont_15_15 = new Vector3(1.5f, 1.5f, 0f);
			gFont_18_18 = new Vector3(1.8f, 1.8f, 0f);
			gFont_1_1 = new Vector3(0.75f, 1f, 0f);
		}
		else if (lLang == 4)
		{
			gFont_08_08 = new Vector3(1.15f, 1.1f, 0f);
			gFont_08_08_J = new Vector3(1.15f, 1.1f, 0f);
			gFont_09_09 = new Vector3(1.15f, 1.1f, 0f);
			gFont_11_12 = new Vector3(1.4f, 1.4f, 0f);
			gFont_11_11 = new Vector3(1.15f, 1.1f, 0f);
			gFont_11_11_J = new Vector3(1.15f, 1.1f, 0f);
			gFont_1_1_J = new Vector3(1.15f, 1.1f, 0f);
			gFont_14_14 = new Vector3(1.4f, 1.4f, 0f);
			gFont_15_15 = new Vector3(1.5f, 1.5f, 0f);
			gFont_18_18 = new Vector3(1.8f, 1.8f, 0f);
			gFont_1_1 = new Vector3(1f, 1f, 0f);
		}
	}

	/// <summary>
	/// Returns the scale for size code 1 to 6 in a language and writes no field. Its grouping
	/// differs from Init_Font: here code 3 stands alone and 5 joins 4. Codes 2, 4 and 5 return
	/// identical vectors. An lSize outside 1 to 6, or an lLang outside 1 to 5, matches no case and
	/// returns (0, 0, 0). Example: lSize 2 with lLang 3 gives (0.68, 0.95, 0), while lSize 2 with
	/// lLang 1 gives (1, 1, 0).
	/// </summary>
	public static Vector3 Init_NameFont(int lSize, int lLang)
	{
		// Starts at (0, 0, 0), and that is what is returned when neither the language nor the size
		// matches a case.
		Vector3 lScale = default(Vector3);

		if (lLang == 1)
		{
			// In English, sizes 3 and 4 both give (1.15, 1.15, 0), and size 6 is the narrowest at
			// 0.75 on x.
			switch (lSize)
			{
				case 1: lScale = new Vector3(0.85f, 1f, 0f); break;
				case 2: lScale = new Vector3(1f, 1f, 0f); break;
				case 3: lScale = new Vector3(1.15f, 1.15f, 0f); break;
				case 4: lScale = new Vector3(1.15f, 1.15f, 0f); break;
				case 5: lScale = new Vector3(1.1f, 1.1f, 0f); break;
				case 6: lScale = new Vector3(0.75f, 1f, 0f); break;
			}
		}
		else if (lLang == 2)
		{
			// Entry for entry the same as the code 4 and 5 table below; sizes 3 and 4 both give
			// (1.4, 1.4, 0).
			switch (lSize)
			{
				case 1: lScale = new Vector3(1f, 1f, 0f); break;
				case 2: lScale = new Vector3(1.15f, 1.1f, 0f); break;
				case 3: lScale = new Vector3(1.4f, 1.4f, 0f); break;
				case 4: lScale = new Vector3(1.4f, 1.4f, 0f); break;
				case 5: lScale = new Vector3(1.1f, 1.1f, 0f); break;
				case 6: lScale = new Vector3(1f, 1f, 0f); break;
			}
		}
		else if (lLang == 3)
		{
			// This is the only table where sizes 3 and 4 differ: (1.1, 1.2, 0) against (0.8, 1.1,
			// 0). Size 2 is also much narrower here, at 0.68 on x.
			switch (lSize)
			{
				case 1: lScale = new Vector3(1f, 1f, 0f); break;
				case 2: lScale = new Vector3(0.68f, 0.95f, 0f); break;
				case 3: lScale = new Vector3(1.1f, 1.2f, 0f); break;
				case 4: lScale = new Vector3(0.8f, 1.1f, 0f); break;
				case 5: lScale = new Vector3(1.1f, 1.1f, 0f); break;
				case 6: lScale = new Vector3(0.7f, 1f, 0f); break;
			}
		}
		else if (lLang == 4 || lLang == 5)
		{
			// Shared by codes 4 and 5. For code 5 this gives different vectors than Init_Font,
			// which groups 5 with 3 instead.
			switch (lSize)
			{
				case 1: lScale = new Vector3(1f, 1f, 0f); break;
				case 2: lScale = new Vector3(1.15f, 1.1f, 0f); break;
				case 3: lScale = new Vector3(1.4f, 1.4f, 0f); break;
				case 4: lScale = new Vector3(1.4f, 1.4f, 0f); break;
				case 5: lScale = new Vector3(1.1f, 1.1f, 0f); break;
				case 6: lScale = new Vector3(1f, 1f, 0f); break;
			}
		}

		return lScale;
	}

	/// <summary>
	/// Writes the English text into the string fields and array slots. It reads nothing and writes
	/// fixed values, so repeating the call gives the same state. It leaves the scale vectors alone;
	/// Init_Text pairs it with Init_Font(1). IRE_Age4[1] and slot 0 of each array are not written
	/// here and stay null.
	/// </summary>
	public static void Init_EnglishText()
	{
		Adv_10 = "Watch ad to get 5 FREE credits";
		Adv_10_ToHorse = "Watch ad to get a FREE horse";
		// The trailing space is part of the value, as in several strings below. Trimming it
		// changes the spacing wherever the string is joined with other text.
		Adv_10_WaitHorse = "NEXT watch ad & get FREE horse in : ";
		Tag_Purchase = "Purchase";
		Tag_HorseDetail = "Details";
		Tag_Train = "Feed/Training";
		Tag_Item = "Gear";
		Tag_Race = "Racing";
		Tag_Retire = "Retire";
		TXT_Speed = "Speed";
		TXT_Stamina = "Stamina";
		TXT_Start = "Start";
		TXT_Turn = "Cornering";
		TXT_Temper = "Temper";
		TXT_OptimalDistance = "Distance";
		TXT_Distance = "Range";
		TXT_Sex = "Sex";
		// TXT_SexM and TXT_HorseName both get "Horse" here; they stay separate fields, so one can
		// be reworded without affecting the other.
		TXT_SexM = "Horse";
		TXT_SexF = "Mare";
		TXT_Weight = "Weight";
		TXT_AllowTrain = "Energy";
		TXT_Age = "Age";
		TXT_Rating = "Rating";
		TXT_Style = "Style";
		TXT_Father = "Sire";
		TXT_Mother = "Dam";
		TXT_Meter = "M";
		TXT_GLand = "Turf";
		TXT_DLand = "Dirt";
		TXT_Rating100 = "Rating 100";
		TXT_Rating130 = "Rating 130";
		TXT_Race16 = "Win R16";
		TXT_Race22 = "Win R22";
		TXT_Race25 = "Win R25";
		TXT_Race30 = "Win R30";
		TXT_Win3 = "Win(3)";
		TXT_A4 = "Age 4";
		TXT_Valid_Race = "Unqualified";
		TXT_HorseName = "Horse";
		TXT_JockeyName = "Jockey";
		TXT_Draw = "Draw";
		TXT_RunningStyle = "Run. Style";
		TXT_Ability = "Ability";
		TXT_Chance = "Strength";
		TXT_OverWeight = "Overweight";
		TXT_LessWeight = "Too light";
		TXT_GatePerform = "Start running speed";
		TXT_SpeedUp = "Speed Up";
		TXT_SlowDown = "Slow Down";
		TXT_Whip = "Whip";
		TXT_Last400 = "Last 400M";
		TXT_Rank = "Rank";
		TXT_No = "No.";
		TXT_WinDistance = "LBW";
		TXT_FinishTime = "Finish Time";
		TXT_SectionalTime = "Sectional Time";
		TXT_WT = "Wt.";
		TXT_JockeyPrize = "Jockey Fee";
		TXT_Prize = "Prize";
		TXT_RecordTime = "Record Time";
		TXT_RecordTimeMe = "Jockey";
		TXT_RecordTimeAI = "Trainer";
		TXT_UserName = "Owner";
		TXT_NoofHorse = "No. of Horse";
		TXT_TopJockey = "Jockey Ranking";
		TXT_TopAI = "Trainer Ranking";
		TXT_JockeyRecord = "Jockey Record";
		TXT_TrainerRecord = "Trainer Record";
		TXT_Jockey = "Jockey";
		TXT_Trainer = "Trainer";
		TXT_HorseRecord = "Record";
		TXT_FacebookFriend = "Friends";
		TXT_LoginID = "Member ID";
		TXT_AddFriend = "Add Friend";
		TXT_FriendLoginID = "Friends' Member ID";
		TXT_GoldHorse = "Gold";
		// Each requirement is split across two slots, index 0 and index 1, for example "Rating"
		// and "up to 100" for IRE_Point100.
		IRE_NoValidDistance[0] = "Distance";
		IRE_NoValidDistance[1] = "not match";
		IRE_RunDerby[0] = "Life only";
		IRE_RunDerby[1] = "run Derby once";
		// Only index 0 is written for IRE_Age4, so IRE_Age4[1] stays null after this method.
		IRE_Age4[0] = "Age 4";
		IRE_Point100[0] = "Rating";
		IRE_Point100[1] = "up to 100";
		IRE_Point130[0] = "Rating";
		IRE_Point130[1] = "up to 130";
		IRE_Win1G3[0] = "At least win";
		IRE_Win1G3[1] = "1 GIII";
		IRE_Win3W[0] = "At least Win";
		IRE_Win3W[1] = "3 Races";
		IRE_Win1G1[0] = "At least Win";
		IRE_Win1G1[1] = "1 GI";
		IRE_Win3G1[0] = "At least Win";
		IRE_Win3G1[1] = "3 GI";
		// The four IRE_WinRace arrays share "Condition" at index 0 and differ only in the race
		// number at index 1.
		IRE_WinRace16[0] = "Condition";
		IRE_WinRace16[1] = "Win race 16";
		IRE_WinRace22[0] = "Condition";
		IRE_WinRace22[1] = "Win race 22";
		IRE_WinRace25[0] = "Condition";
		IRE_WinRace25[1] = "Win race 25";
		IRE_WinRace30[0] = "Condition";
		IRE_WinRace30[1] = "Win race 30";
		MSG_NewUser1 = "Hello my boss, I am your secretary. Let me show you around your stable.";
		// An empty second half is written explicitly rather than skipped, so any text left there
		// by an earlier call is cleared.
		MSG_NewUser2 = String.Empty;
		MSG_ConfirmGiveup1 = "Are you sure to retire horse?";
		MSG_NoCoin1 = "You need Diamonds to recruit horse, please purchase at the shop.";
		MSG_NoCredit = "Not enough Credits, please purchase at the shop.";
		MSG_NoSpace = "Max. 50 horses allowed.";
		MSG_Disconnect = "Connection failed, please check your network status.";
		MSG_DataError = "Data transmission failed, please try again.";
		MSG_LoginFault1 = "Connection failed, cannot retrieve Diamonds data. Please check your network status.";
		MSG_LoginFault2 = String.Empty;
		MSG_ConfirmRegister = "You cannot retire after enrolling, proceed?";
		MSG_HorseNotFull = "Your horse is not at its best, proceed to race enrollment?";
		MSG_SelectJockey = "Please choose to RIDE or HIRE";
		MSG_HorseTooBad = "Your horse is in poor condition and not suitable to race, please train it more. ";
		MSG_Carrot = "Carrots can recover some Energy and increase Weight";
		MSG_EatGrass1 = "Grazing can fully recover Energy. significantly increase Weight, but reduce Speed and Stamina.";
		MSG_EatGrass2 = String.Empty;
		MSG_BigCarrot = "Big Carrot can recover Energy fast and increase Weight";
		MSG_VTM = "Vitamin can improve multiple attributes significantly";
		MSG_Wheat = "Wheat can recover Energy and increase Speed";
		MSG_Beer = "Beer can increase running Speed";
		MSG_Mints = "Mints can increase Stamina";
		MSG_Ginseng = "Ginseng can revitalize your horse";
		MSG_TrainRun1 = "Gallop in pairs can increase Speed and Stamina";
		MSG_TrainRun2 = "Gallop 400M can shorten the Ideal Distance";
		MSG_TrainRun3 = "Gallop 1200M can increase the Ideal Distance ";
		MSG_FrontRun1 = "Lead Training changes horse's running style. Horse will prefer to take a leading position.";
		MSG_FrontRun2 = String.Empty;
		MSG_BackRun1 = "Back Training changes horse's running style. Horse will prefer to stay at rear position.";
		MSG_BackRun2 = String.Empty;
		MSG_GateRun1 = "Barrier Trial improves multiple attributes. Start, Cornering and Temper.";
		MSG_GateRun2 = String.Empty;
		MSG_NotUpgradeItem = "Unable to upgrade this gear at the moment";
		MSG_ItemIsTop = "Already equipping max. level gear";
		MSG_Age10Retire = "Your horse cannot race after Age 10, please retire it";
		MSG_SystemError = "System data error, please quit game and restart.";
		MSG_AccountBlock = "Your account is banned, please contact us on Facebook!";
		// The limit of 20 characters here must match the length check in
		// HorseInfoF.InputHorseNameProcess; the owner name has no input to check.
		MSG_NameLength = "Horse name cannot exceed 20 characters.";
		MSG_UserNameLength = "Owner name cannot exceed 20 characters.";
		MSG_StopShop = "Shop unavailable";
		MSG_BuySuccess = "Purchase successful. thank you very much!";
		MSG_BuyError = "System Busy. please try again";
		MSG_BuyWait = "Purchase incomplete. Press Refresh";
		MSG_PostFacebook = "Horse Photo Share to Facebook?";
		MSG_PostUserFacebook = "User Record Share to Facebook?";
		MSG_PostCupWinFacebook = "Cups' Win Record Share to Facebook?";
		MSG_RacingFirstTime1 = "Please test out your skills before playing as the Jockey (Ride Mode). It is suggested to try (Hiring Mode) on your first time.";
		MSG_RacingFirstTime2 = String.Empty;
		MSG_PostFacebookError = "Sharing failed, please try again";
		MSG_ConnectFacebookError = "Failed to connect Facebook, please try again";
		MSG_FirstRegDoubleItem = "Special offer for first purchase, all items X 2";
		MSG_GetFreeDiamonds = "Input a name and register on our Facebook iHorse Racing ENG to get 4 diamonds";
		MSG_PostFBGetCredits = "Horse Photo Share to Facebook? (Get 20 Credits)";
		MSG_PaymentRetry = "Transaction unsucessful, please check network status.";
		BTN_BuyHorse = "Recruit a horse";
		BTN_BuyHorseConfirm = "Stable";
		BTN_BuyHorseGiveup = "Retire";
		BTN_Carrot = "Carrot";
		BTN_EatGrass = "Grazing";
		BTN_BigCarrot = "Big Carrot";
		BTN_VTM = "Vitamin";
		BTN_Wheat = "Wheat";
		BTN_Beer = "Beer";
		BTN_Mints = "Mints";
		BTN_Ginseng = "Ginseng";
		BTN_TrainRun1 = "Gallop in pairs";
		BTN_TrainRun2 = "Gallop 400M";
		BTN_TrainRun3 = "Gallop 1200M";
		BTN_FrontRun = "Lead Training";
		BTN_BackRun = "Back Training";
		BTN_GateRun = "Barrier Trial";
		BTN_RegisterRace = "Register";
		BTN_ChangeJockey = "Jockey Selection";
		BTN_MeJockey = "Player";
		BTN_Run = "Run";
		BTN_NormalTrain = "Normal";
		BTN_SpecialTrain = "Special";
		BTN_SD = "Standard Density";
		BTN_HD = "High Density";
		BTN_Register = "Register";
		BTN_Confirm = "Confirm";
		BTN_JockeyRank = "Jockeys' Record";
		BTN_TrainerRank = "Trainers' Record";
		BTN_FullCupWin = "Cup Win";
		BTN_FacebookRecord = "Friends' Record";
		// The Me/AI captions differ by place. Here BTN_CupWinMe and BTN_CupWinAI read Player and
		// Jockey, while TXT_RecordTimeMe and TXT_RecordTimeAI read Jockey and Trainer.
		BTN_CupWinMe = "Player";
		BTN_CupWinAI = "Jockey";
		BTN_RLSelectJockey = "Ride";
		BTN_RLSelectAI = "Hire";
		// TRM_Msg1 and TRM_Msg2 end with a colon and a space that belong to the value; TRM_Msg3 to
		// TRM_Msg10 are whole sentences.
		TRM_Msg1 = "Suggested feed : ";
		TRM_Msg2 = "Suggested training : ";
		TRM_Msg3 = "Horse is 10yo, please retire";
		TRM_Msg4 = "Horse already pass its peak, suggest to retire";
		TRM_Msg5 = "Your horse is exhausted.";
		TRM_Msg6 = "Your horse is lack of energy.";
		TRM_Msg7 = "Your horse is underweight";
		TRM_Msg8 = "Your horse is overweight";
		TRM_Msg9 = "Your horse is very fit";
		TRM_Msg10 = "You can enroll to race";
		// Margin words from Level up to whole lengths. WIN_1Body is the digit "1" and WIN_Body is
		// empty, and WIN_Nil and WIN_Lost both get "Nil".
		WIN_Level = "Level";
		WIN_Nose = "Nose";
		WIN_ShortHead = "Short Head";
		WIN_Head = "Head";
		WIN_Neck = "Neck";
		WIN_1Over4 = "1/4";
		WIN_1Over2 = "1/2";
		WIN_3Over4 = "3/4";
		WIN_1Body = "1";
		WIN_Body = String.Empty;
		WIN_Nil = "Nil";
		WIN_Lost = "Nil";
		TXT_ChampTitle = "GI Championships - Trainer";
		TXT_JChampTitle = "GI Championships - Jockey";
		TXT_ChampHistoryTitle = "GI Championships Record - Trainer";
		TXT_JChampHistoryTitle = "GI Championships Record - Jockey";
		// The six titles follow the same order as EVE_Event 9 to 14, so slot n here and event n +
		// 8 name the same championship. For example, slot 3 and event 11 are both Sprint.
		TXT_HorseChampTitle[1] = "5 Stars' Championships - Trainer";
		TXT_JHorseChampTitle[1] = "5 Stars' Championships - Jockey";
		TXT_HorseChampTitle[2] = "Mares' Championships - Trainer";
		TXT_JHorseChampTitle[2] = "Mares' Championships - Jockey";
		TXT_HorseChampTitle[3] = "Sprint Championships - Trainer";
		TXT_JHorseChampTitle[3] = "Sprint Championships - Jockey";
		TXT_HorseChampTitle[4] = "Mile Championships - Trainer";
		TXT_JHorseChampTitle[4] = "Mile Championships - Jockey";
		TXT_HorseChampTitle[5] = "Stamina Championships - Trainer";
		TXT_JHorseChampTitle[5] = "Stamina Championships - Jockey";
		TXT_HorseChampTitle[6] = "4 Stars' Championships - Trainer";
		TXT_JHorseChampTitle[6] = "4 Stars' Championships - Jockey";
		TXT_ChampPeriod = "Period";
		TXT_SysInfo = "Notice";
		TXT_Events = "Events";
		TXT_HorseGlass = "Ranch";
		TXT_CupChampTitle = "Cup Win Championships - Trainer";
		TXT_JCupChampTitle = "Cup Win Championships - Jockey";
		TXT_CupChampBestRecord = "Player Record";
		TXT_StartCupChamp = "Start championship";
		TXT_CupChampTempRecord = "Temp score";
		TXT_CupChampStop = "End of championship";
		TXT_CupChampTotalAI = "Total Score (Trainer)";
		TXT_CupChampTotalJockey = "Total Score (Jockey)";
		TXT_CupChampHistoryTitle = "Cup Win Championships Record - Trainer";
		TXT_JCupChampHistoryTitle = "Cup Win Championships Record - Jockey";
		TXT_FindPlayer = "Search competitor...";
		TXT_SelectRegion = "Region Selection";
		TXT_DisplayLangOnly[1] = "1Display in English only";
		TXT_DisplayLangOnly[2] = "2地區只提供〔\uF87F繁體中文〕\uF87F顯示";
		TXT_DisplayLangOnly[3] = "3日本語表示";
		TXT_DisplayLangOnly[4] = "4地区只提供〔简体中文〕\uF87F显示";
		TXT_KeyCode = "Horse Card No.";
		TXT_WinHorseName = "Race";
		TXT_WinHorseDistance = "Distance";
		TXT_WinHorseStatus = "Status";
		TXT_WinHorseRegister = "Registration";
		TXT_WinHorseBegin = "Preliminary";
		TXT_WinHorseSemi1 = "Rematch";
		TXT_WinHorseSemi2 = "Semifinals";
		TXT_WinHorseFinal = "Final";
		TXT_WinHorseReady = "Ready";
		TXT_WinHorseRegisterCut = "Cut-off Time";
		TXT_WinHorseStart = "Start";
		TXT_WinHorseRegHorse = "Register Horse";
		TXT_RunAI = "Trainer Instruction";
		TXT_First400 = "First 400M";
		TXT_Last800 = "Last 800M";
		TXT_TRPos = "Straight";
		TXT_ClickSpeed = "Whip Speed";
		// This is the second assignment of TXT_Last400, with the same value as the first.
		TXT_Last400 = "Last 400M";
		TXT_Last300 = "Last 300M";
		TXT_Last200 = "Last 200M";
		TXT_Last100 = "Last 100M";
		TXT_RunAIInside = "Inside";
		TXT_RunAIMiddle = "Middle";
		TXT_RunAIOutSide = "Outside";
		TXT_RunAIHitFast = "Fast";
		TXT_RunAIHitMedium = "Medium";
		TXT_RunAIHitSlow = "Slow";
		TXT_FastTrain = "Fast Training";
		TXT_ExtendLife = "Extend 10 Races";
		TXT_BlueFire = "Blue Fire";
		TXT_FastTrainDetail = "Fast Training";
		TXT_ExtendLifeDetail = "Extend 10 races";
		TXT_BlueFireDetail = "Last 400M appear Blue Fire";
		TXT_FirstHorse = "Bonus";
		// The shop strings below end or begin with spaces where other text is placed beside them,
		// and those spaces are part of the values.
		Shop_PayNow = "Buy";
		Shop_FirstHorse1 = "Get a FREE 6-star horse on your first purchase of any amount!";
		Shop_PayFinishGiftHorse = "Purchase success, bonus horse ";
		Shop_PayFreeHorse = "Purchase the following amounts to get the below horses:";
		Shop_PayFreeHorse2 = " - ";
		Shop_BuyHorseTitle = "This week's 6-star horses recruit";
		Shop_CountDown = "Expires in : ";
		BTN_Championship = "GI Championships";
		BTN_WorldRanking = "World Ranking";
		BTN_TransferHorse = "Transfer to friend";
		BTN_HorseChamp = "Horse Championships";
		BTN_CupWinChamp = "Cup Win Championships";
		BTN_UserGroupChamp = "Horse International Races";
		MSG_DataSaveError = "System data error, please contact us on Facebook";
		MSG_ResultErrorRetry = "System data error, update result again?";
		MSG_ResultError = "System data error, result cannot update";
		MSG_ResultConnectErrorRetry = "Connection failed, result cannot update. Please check network status. Retry?";
		MSG_ResultConnectError = "Connection failed, result cannot update.";
		MSG_InputMemberID = "Input friends' member ID";
		MSG_MemberIDNotFound = "Friends' member ID not found";
		MSG_MemberIDExist = "Friend already exist";
		MSG_MemberIDOK = "Add friend sucessful";
		MSG_DeleteMember = "Delete friend ?";
		MSG_FacebookLogout = "Facebook Logout ?";
		MSG_BuyItemX3 = "All items x 3 - Expires in :";
		// The two halves of this message both carry a space at the joining end: _1 ends with one
		// and _2 starts with one.
		MSG_BuyOver100_1 = "GET (Gold) 6 Star Horse ";
		MSG_BuyOver100_2 = " upon purchase over $15.99. Expire on ";
		// MSG_BuyHorseFromGift and MSG_TransferHorse start with a space, so whatever is placed
		// before them stays separated from the words.
		MSG_BuyHorseFromGift = " move to stable, are you sure?";
		MSG_TransferHorse = " transfer to friend, are you sure?";
		MSG_CannotTransferHorse = "This horse cannot transfer to friend";
		MSG_NotTransfer = "Cannot transfer";
		MSG_BuyHorseFromGiftError = "System data error, please press refresh";
		MSG_TransferHorseSuccess = "Transfer to friend sucessful";
		MSG_CupChampNotStart = "Cup Win Championships starting soon";
		MSG_CupChampFinish = "Cup Win Championships finished";
		MSG_ConfirmStartCupChamp = "Confirm start Cup Win Championships?";
		MSG_CupChampPeriod = "Start Cup Win Championships, period: ";
		MSG_PleaseLoginFirst = "Please login first.";
		MSG_ConfirmSelectFlag = "Unable to change region, Confirm Save ?";
		MSG_KeyCodeNotFound = "Horse card no. not found";
		MSG_KeyCodeUsed = "Horse card no. have been used";
		// MSG_Registered and MSG_RegisterWinHorse end with "Horse:"; MSG_RegisterTimeup,
		// MSG_RaceNotStart, MSG_NoHorseRegister and MSG_SchText end with a trailing space.
		MSG_Registered = "Horse have registered, Horse:";
		MSG_HorseRegisterOneTime = "Horse have registered for Horse International Races";
		MSG_HorseDistanceError = "Horse's distance does not match";
		MSG_HorseWinG1 = "Horse at least win GI";
		MSG_RegisterWinHorse = "Confirm register?  Horse :";
		MSG_RegisterTimeup = "Registration is now closed ";
		MSG_RaceNotStart = "Race does not start ";
		MSG_NoHorseRegister = "You have not registered ";
		MSG_ConfirmQuit = "Confirm Quit?";
		MSG_SchText = "It's the time to feed your horses, please hurry ";
		// Slots 1 to 17 are filled in event-number order, and slot 0 is not written. Slots 9 to 14
		// use the same names as TXT_HorseChampTitle 1 to 6 without the Trainer suffix.
		EVE_Event[1] = "GI Championships";
		EVE_Event[2] = "Prize money X 2";
		EVE_Event[3] = "5-6 star horse recruit chance up to 30%";
		EVE_Event[4] = "Speed Series";
		EVE_Event[5] = "Triple Crown";
		EVE_Event[6] = "World Speed Series";
		EVE_Event[7] = "World Series";
		EVE_Event[8] = "Cup Win Championships";
		EVE_Event[9] = "5 Stars' Championships";
		EVE_Event[10] = "Mares' Championships";
		EVE_Event[11] = "Sprint Championships";
		EVE_Event[12] = "Mile Championships";
		EVE_Event[13] = "Stamina Championships";
		EVE_Event[14] = "4 Stars' Championships";
		EVE_Event[15] = "Group' Championships";
		EVE_Event[16] = "Sha Tin Season Opening Special Promotion";
		EVE_Event[17] = "Horse International Races";
	}

	public static void Init_ChineseText()
	{
	}

	public static void Init_JapaneseText()
	{
	}

	public static void Init_SimpChineseText()
	{
	}

	public static void Init_KoreaText()
	{
	}
}
