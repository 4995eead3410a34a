/*
 * Build-wide static settings: the default-language switch, the fallback location and language,
 * server ports, social and store identifiers, store links, the in-app key and price labels. Other
 * classes read these directly.
 */
using System;

using UnityEngine;

[Serializable]
public class LangF : MonoBehaviour
{
	/// <summary>
	/// When false, getLocationLang ignores the device location and uses gDefaultLang and
	/// gSpecialLOCID.
	/// </summary>
	[NonSerialized]
	public static bool gDefaultVersion;
	
	[NonSerialized]
	public static int gDefaultLang=1;
	
	[NonSerialized]
	public static bool gOpenJockey=true;
	
	[NonSerialized]
	public static int gSpecialLOCID=23;
	
	[NonSerialized]
	public static string gSysIPAddress="login-server.example";
	
	[NonSerialized]
	public static string gFBAppID="YOUR_FACEBOOK_APP_ID";
	
	[NonSerialized]
	public static string gFBLinkName="iHorseRacingENG";
	
	[NonSerialized]
	public static string gFBDspName="iHorse Racing ENG";
	
	/// <summary>
	/// Static initializers run in declaration order, so gFBLinkName must stay above this line.
	/// Otherwise it would still be null here and drop out of the string.
	/// </summary>
	[NonSerialized]
	public static string gFBRedirectURL="http://203.0.113.10/"+gFBLinkName+"/?mod=news";

    [NonSerialized]
    public static string gFBSecret="YOUR_FACEBOOK_APP_SECRET";

    [NonSerialized]
    public static string gFBiconLink="http://www.publisher-site.example/iHorseRacingMobile/iHorseRacingENG/icon.png";

    [NonSerialized]
    public static string gFBiconDirectLink="http://www.publisher-site.example/iHorseRacingMobile/iHorseRacingENG/iHorseRacingENG.html";

	[NonSerialized]
	public static string gFBGroup="https://www.facebook.com/iHorseRacingENG";
	
	[NonSerialized]
	public static string gBundleID="com.example.iHorseRacingUSA";
	
	[NonSerialized]
	public static string gIOSInAppStr="_USA";
	
	[NonSerialized]
	public static string gAndroidInAppStr="_usa";
	
	/// <summary>
	/// Passed to GoogleIAB.init when a purchase starts.
	/// </summary>
	[NonSerialized]
	public static string gAndroidInAppRSA="YOUR_GOOGLE_PLAY_LICENSE_KEY";
	
	/// <summary>
	/// Built from gBundleID, which must be declared above it for the same ordering reason.
	/// </summary>
	[NonSerialized]
	public static string gAndroidDownloadLink="https://play.google.com/store/apps/details?id="+gBundleID;
	
	[NonSerialized]
	public static string gIOSDownloadLink="https://itunes.apple.com/us/app/ihorse-racing-eng-ver./idYOUR_APP_STORE_ID?ls=1&mt=8";
	
	[NonSerialized]
	public static int gDefaultLoginPort=18001;
	
	[NonSerialized]
	public static int gDefaultBuyHorsePort=16001;

	[NonSerialized]
	public static int gDefaultPaymentPort=8001;
	
	[NonSerialized]
	public static int gDefaultRecordPort=18011;
	
	[NonSerialized]
	public static int gDefaultOtherPort=12001;
	
	[NonSerialized]
	public static int gDefaultRacingPort=6001;
	
	[NonSerialized]
	public static string gShopP1="USD 3.99";
	
	[NonSerialized]
	public static string gShopP2="USD 8.99";
	
	[NonSerialized]
	public static string gShopP3="USD 15.99";
	
	[NonSerialized]
	public static string gShopP4="USD 27.99";
	
	[NonSerialized]
	public static string gShopP5="USD 99.99";
	
	[NonSerialized]
	public static string gPaidSpec="USD 0.99";
}
