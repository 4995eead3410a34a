using System;
using System.Globalization;
using System.Text;

using UnityEngine;

[Serializable]
public class PubF : MonoBehaviour
{
	[NonSerialized]
	public static string gSep="^";
	
	[NonSerialized]
	public static string gInd="\n";
	
	[NonSerialized]
	public static string gVersion="1.0";
	
	[NonSerialized]
	public static int gLang=1;
	
	[NonSerialized]
	public static int gDevice;
	
	[NonSerialized]
	public static int gDeviceType;
	
	[NonSerialized]
	public static string gDeviceID="";
	
	[NonSerialized]
	public static int gDisplayLevel=1;
	
	[NonSerialized]
	public static int gControlMode;
	
	[NonSerialized]
	public static int gHorseArrID=1;
	
	[NonSerialized]
	public static int gJockeyArrID=1;
	
	[NonSerialized]
	public static int gRaceListArrID;
	
	[NonSerialized]
	public static Color gDefaultColor=Color.white;
	
	[NonSerialized]
	public static string[] gGDArr=new string[2];
	
	[NonSerialized]
	public static UnityScript.Lang.Array gArr=new UnityScript.Lang.Array();
	
	[NonSerialized]
	public static string gButLastStr="";
	
	[NonSerialized]
	public static string gButUpLastStr="";
	
	[NonSerialized]
	public static float gButInterval;
	
	[NonSerialized]
	public static string gInfoLink="";
	
	[NonSerialized]
	public static string gBabiLink="";
	
	[NonSerialized]
	public static int gStopIOSBabi=1;
	
	[NonSerialized]
	public static int gStopAndroidBabi=1;
	
	[NonSerialized]
	public static string gAdmobID="";
	
	[NonSerialized]
	public static string gFullAdmobID="";
	
	[NonSerialized]
	public static string gRewardAdmobID="";
	
	[NonSerialized]
	public static string gEventUpdateDate="";
	
	[NonSerialized]
	public static string gNewEventUpdateDate="";
	
	[NonSerialized]
	public static string gNewInfoUpdateDate="";
	
	[NonSerialized]
	public static bool gNewSave;
	
	[NonSerialized]
	public static string gRndSeed="";
	
	static System.Random lRandom=new System.Random();
	
	const string lCodeChars="Q7mX2kR9vB4tZ6wH";
	
	static float[] lShrinkTime=new float[20];
	
	public static void PlatformSetup()
	{
		gDeviceType=3;		// 1: iPhone, 2: iPad, 3: Android phone, 4: Android tablet
		gDevice=4;			// 1: iPhone 3G, 2: iPhone 4, 3: iPad, 4: Android
		gLang=LangF.gDefaultLang;
		HorseInfoF.ChangeLang();
	}
	
	//---------------- design screen (960 x 640) ----------------
	
	public static float ALeft(float lX)
	{
		return lX*Screen.width/960f;
	}
	
	public static float ATop(float lY)
	{
		return lY*Screen.height/640f;
	}
	
	public static float AWidth(float lW)
	{
		return lW*Screen.width/960f;
	}
	
	public static float AHeight(float lH)
	{
		return lH*Screen.height/640f;
	}
	
	public static Rect ARect(float lX, float lY, float lW, float lH)
	{
		return new Rect(ALeft(lX),ATop(lY),AWidth(lW),AHeight(lH));
	}
	
	//---------------- drawing ----------------
	
	public static void DrawSimpleTexture(Texture lTex, float lX, float lY)
	{
		if (lTex==null) return;
		GUI.DrawTexture(ARect(lX,lY,lTex.width,lTex.height),lTex,ScaleMode.StretchToFill,true,0);
	}
	
	// lMode 1: the left part of the width, lRatio 0 to 1; otherwise the lower part of the height.
	public static void DrawSimpleTexturePartial(Texture lTex, float lX, float lY, float lRatio, int lMode)
	{
		if (lTex==null) return;
		if (lRatio<0) lRatio=0;
		if (lRatio>1) lRatio=1;
		if (lMode==1)
			GUI.DrawTextureWithTexCoords(ARect(lX,lY,lTex.width*lRatio,lTex.height),lTex,new Rect(0,0,lRatio,1));
		else
			GUI.DrawTextureWithTexCoords(ARect(lX,lY+lTex.height*(1-lRatio),lTex.width,lTex.height*lRatio),lTex,new Rect(0,0,1,lRatio));
	}
	
	// A highlight that keeps shrinking by up to lShrink pixels a side and growing back; lNo keeps each caller's own phase.
	public static void DrawTextureShrink(Texture lTex, float lElapsed, float lX, float lY, float lShrink, int lNo)
	{
		float lPhase;
		float lD;
		if (lTex==null) return;
		lShrinkTime[lNo]=(lShrinkTime[lNo]+lElapsed)%600;
		lPhase=lShrinkTime[lNo]/300;
		if (lPhase>1) lPhase=2-lPhase;
		lD=lShrink*lPhase;
		GUI.DrawTexture(ARect(lX+lD,lY+lD,lTex.width-lD*2,lTex.height-lD*2),lTex,ScaleMode.StretchToFill,true,0);
	}
	
	// Draws the texture centred on (lX, lY), turned by lAngle degrees; gives back the angle.
	public static float DrawTextureRotate(Texture lTex, float lX, float lY, float lAngle)
	{
		Matrix4x4 lMatrix;
		if (lTex==null) return lAngle;
		lMatrix=GUI.matrix;
		GUIUtility.RotateAroundPivot(lAngle,new Vector2(ALeft(lX),ATop(lY)));
		GUI.DrawTexture(ARect(lX-lTex.width/2f,lY-lTex.height/2f,lTex.width,lTex.height),lTex,ScaleMode.StretchToFill,true,0);
		GUI.matrix=lMatrix;
		return lAngle;
	}
	
	// lFont: x, y = width and height scale of the base size, z = font group. lAlign is a TextAnchor (3 left, 4 centre, 5 right).
	public static void DrawText(string lText, float lX, float lY, float lW, float lH, Vector3 lFont, Color lColor, Color lDefColor, int lAlign=3)
	{
		DrawLabel(lText,lX,lY,lW,lH,(int)(20*lFont.y),lColor,lDefColor,lAlign,false);
	}
	
	public static void DrawTextWrap(string lText, float lX, float lY, float lW, float lH, Vector3 lFont, Color lColor, Color lDefColor, int lAlign=3)
	{
		DrawLabel(lText,lX,lY,lW,lH,(int)(20*lFont.y),lColor,lDefColor,lAlign,true);
	}
	
	// A name may start with its language digit (1 to 5, as in CStr(gLang)+name); the digit is not drawn.
	// The font starts at 4 * lSize and gets smaller until the name fits the width.
	public static void DrawName(string lName, float lX, float lY, float lW, float lH, int lSize, Color lColor, Color lDefColor, int lAlign=3)
	{
		int lFontSize;
		if (lName==null) lName="";
		if (lName.Length>0 && lName[0]>='1' && lName[0]<='5') lName=lName.Substring(1);
		lFontSize=lSize*4+8;
		while (lFontSize>8 && lName.Length*lFontSize*0.55f>lW) lFontSize--;
		DrawLabel(lName,lX,lY,lW,lH,lFontSize,lColor,lDefColor,lAlign,false);
	}
	
	static void DrawLabel(string lText, float lX, float lY, float lW, float lH, int lFontSize, Color lColor, Color lDefColor, int lAlign, bool lWrap)
	{
		GUIStyle lStyle=new GUIStyle();
		lStyle.fontSize=(int)(lFontSize*Screen.height/640f);
		lStyle.alignment=(TextAnchor)lAlign;
		lStyle.wordWrap=lWrap;
		lStyle.normal.textColor=lColor;
		GUI.color=lDefColor;
		GUI.Label(ARect(lX,lY,lW,lH),lText,lStyle);
	}
	
	public static float CalBarRatio(double lValue, double lMax)
	{
		if (lMax<=0) return 0;
		if (lValue<=0) return 0;
		if (lValue>=lMax) return 1;
		return (float)(lValue/lMax);
	}
	
	//---------------- textures ----------------
	
	// Copies lSrc into lDest where they overlap; lDest is changed and given back.
	public static Texture2D CopyTex(Texture2D lDest, Texture2D lSrc)
	{
		int lX, lY;
		int lW=Math.Min(lDest.width,lSrc.width);
		int lH=Math.Min(lDest.height,lSrc.height);
		for (lY=0; lY<lH; lY++)
			for (lX=0; lX<lW; lX++)
				lDest.SetPixel(lX,lY,lSrc.GetPixel(lX,lY));
		lDest.Apply();
		return lDest;
	}
	
	// Lays lSrc over lDest with its lower-left corner at (lOffX, lOffY), mixing by lSrc's alpha.
	public static Texture2D CombineTex(Texture2D lDest, Texture2D lSrc, int lOffX, int lOffY)
	{
		int lX, lY;
		Color lS, lD;
		for (lY=0; lY<lSrc.height; lY++)
		{
			if (lY+lOffY<0 || lY+lOffY>=lDest.height) continue;
			for (lX=0; lX<lSrc.width; lX++)
			{
				if (lX+lOffX<0 || lX+lOffX>=lDest.width) continue;
				lS=lSrc.GetPixel(lX,lY);
				lD=lDest.GetPixel(lX+lOffX,lY+lOffY);
				lDest.SetPixel(lX+lOffX,lY+lOffY,new Color(lD.r+(lS.r-lD.r)*lS.a,lD.g+(lS.g-lD.g)*lS.a,lD.b+(lS.b-lD.b)*lS.a,Math.Max(lD.a,lS.a)));
			}
		}
		lDest.Apply();
		return lDest;
	}
	
	// Tints every pixel by lColor (alpha kept); the texture is changed and given back.
	public static Texture2D TexAddcolor(Texture2D lTex, Color lColor)
	{
		int lX, lY;
		Color lC;
		for (lY=0; lY<lTex.height; lY++)
			for (lX=0; lX<lTex.width; lX++)
			{
				lC=lTex.GetPixel(lX,lY);
				lTex.SetPixel(lX,lY,new Color(lC.r*lColor.r,lC.g*lColor.g,lC.b*lColor.b,lC.a));
			}
		lTex.Apply();
		return lTex;
	}
	
	//---------------- buttons ----------------
	
	public static bool isButtonDown(Rect lRect, float lX, float lY)
	{
		return lX>=lRect.x && lX<lRect.x+lRect.width && lY>=lRect.y && lY<lRect.y+lRect.height;
	}
	
	// True once for a release inside lRect: gButUpLastStr keeps the button that took this release,
	// so no other check takes it again until a frame without a release clears it.
	public static bool isButtonUp(Rect lRect, float lX, float lY, string lName, float lElapsed)
	{
		if (!isButtonDown(lRect,lX,lY)) return false;
		if (gButUpLastStr!="") return false;
		gButUpLastStr=lName;
		return true;
	}
	
	//---------------- Basic-like strings and numbers ----------------
	
	public static float Rnd()
	{
		return (float)lRandom.NextDouble();
	}
	
	public static float Int(double lValue)
	{
		return (float)Math.Floor(lValue);
	}
	
	public static float Int(object lValue)
	{
		return (float)Math.Floor(Convert.ToDouble(lValue,CultureInfo.InvariantCulture));
	}
	
	public static float Round(double lValue, int lDigits)
	{
		return (float)Math.Round(lValue,lDigits,MidpointRounding.AwayFromZero);
	}
	
	public static string CStr(object lValue)
	{
		return Convert.ToString(lValue,CultureInfo.InvariantCulture) ?? "";
	}
	
	// The number at the start of the text (after spaces): "12.5kg" gives 12.5, "" or "abc" gives 0.
	public static double Val(string lStr)
	{
		int i=0, lStart;
		double lResult;
		if (lStr==null) return 0;
		while (i<lStr.Length && lStr[i]==' ') i++;
		lStart=i;
		if (i<lStr.Length && (lStr[i]=='-' || lStr[i]=='+')) i++;
		while (i<lStr.Length && char.IsDigit(lStr[i])) i++;
		if (i<lStr.Length && lStr[i]=='.')
		{
			i++;
			while (i<lStr.Length && char.IsDigit(lStr[i])) i++;
		}
		if (double.TryParse(lStr.Substring(lStart,i-lStart),NumberStyles.Float,CultureInfo.InvariantCulture,out lResult)) return lResult;
		return 0;
	}
	
	public static int Len(string lStr)
	{
		if (lStr==null) return 0;
		return lStr.Length;
	}
	
	public static string Left(object lValue, int lLen)
	{
		string lStr=CStr(lValue);
		if (lLen<=0) return "";
		if (lLen>=lStr.Length) return lStr;
		return lStr.Substring(0,lLen);
	}
	
	public static string Right(string lStr, int lLen)
	{
		if (lStr==null || lLen<=0) return "";
		if (lLen>=lStr.Length) return lStr;
		return lStr.Substring(lStr.Length-lLen);
	}
	
	// lStart counts from 1.
	public static string Mid(string lStr, int lStart, int lLen)
	{
		if (lStr==null || lLen<=0 || lStart>lStr.Length) return "";
		if (lStart<1) lStart=1;
		if (lStart-1+lLen>lStr.Length) lLen=lStr.Length-lStart+1;
		return lStr.Substring(lStart-1,lLen);
	}
	
	public static string RndStrNo()
	{
		return CStr(lRandom.Next(100000000,1000000000));
	}
	
	public static string RndShortStrNo()
	{
		return CStr(lRandom.Next(100,1000));
	}
	
	public static bool CheckMemberID(string lID)
	{
		foreach (char lC in lID)
			if (!((lC>='0' && lC<='9') || (lC>='A' && lC<='Z') || (lC>='a' && lC<='z') || lC=='.')) return false;
		return true;
	}
	
	public static bool CheckKeyCode(string lCode)
	{
		foreach (char lC in lCode)
			if (!((lC>='0' && lC<='9') || (lC>='A' && lC<='Z') || (lC>='a' && lC<='z'))) return false;
		return true;
	}
	
	// The UTF-8 bytes of the text, one character a byte.
	public static string gStrToUTF8(string lStr)
	{
		StringBuilder lOut=new StringBuilder();
		foreach (byte lB in Encoding.UTF8.GetBytes(lStr ?? "")) lOut.Append((char)lB);
		return lOut.ToString();
	}
	
	//---------------- dates ----------------
	
	// "yyyy/MM/dd HH:mm:ss": fixed width, so the text sorts in time order.
	public static string DateToStr(DateTime lDate)
	{
		return lDate.ToString("yyyy/MM/dd HH:mm:ss",CultureInfo.InvariantCulture);
	}
	
	// Reads DateToStr's text back; an empty or unreadable text gives 1900/01/01, a date in the past.
	public static DateTime StrToDate(string lStr)
	{
		DateTime lDate;
		if (DateTime.TryParseExact(lStr,"yyyy/MM/dd HH:mm:ss",CultureInfo.InvariantCulture,DateTimeStyles.None,out lDate)) return lDate;
		return new DateTime(1900,1,1);
	}
	
	// Whole seconds from lDate1 to lDate2 (negative when lDate2 is earlier).
	public static long DateBetweenToSecond(DateTime lDate1, DateTime lDate2)
	{
		return (long)(lDate2-lDate1).TotalSeconds;
	}
	
	// The time left until the date in lEndDate as "H:MM:SS" (hours may pass 24), "0:00:00" once it has passed.
	public static string TimeStrFromSec(string lEndDate)
	{
		long lSec=DateBetweenToSecond(DateTime.Now,StrToDate(lEndDate));
		if (lSec<0) lSec=0;
		return CStr(lSec/3600)+":"+Right("0"+CStr(lSec/60%60),2)+":"+Right("0"+CStr(lSec%60),2);
	}
	
	//---------------- fields ----------------
	
	// [head, rest]: split at the first lSep; with no lSep the whole text is the head and the rest is "".
	public static string[] getData(string lData, string lSep)
	{
		int lPos;
		if (lData==null) lData="";
		lPos=lData.IndexOf(lSep,StringComparison.Ordinal);
		if (lPos<0) return new string[] { lData, "" };
		return new string[] { lData.Substring(0,lPos), lData.Substring(lPos+lSep.Length) };
	}
	
	public static UnityScript.Lang.Array getData2(string lData, string lSep)
	{
		UnityScript.Lang.Array lArr=new UnityScript.Lang.Array();
		if (lData==null) lData="";
		foreach (string lField in lData.Split(new string[] { lSep },StringSplitOptions.None)) lArr.Add(lField);
		return lArr;
	}
	
	public static double ArrayNum(UnityScript.Lang.Array lArr, int lNo)
	{
		if (lNo<0 || lNo>=lArr.length) return 0;
		return Val(CStr(lArr[lNo]));
	}
	
	// lDecode: the field is free text sent through EncodeStr on its own, so a separator inside it is kept.
	public static string ArrayStr(UnityScript.Lang.Array lArr, int lNo, bool lDecode)
	{
		if (lNo<0 || lNo>=lArr.length) return "";
		if (lDecode) return DecodeStr(CStr(lArr[lNo]));
		return CStr(lArr[lNo]);
	}
	
	//---------------- encoding ----------------
	
	// UTF-8 bytes, each shifted by a running key and written as two characters of lCodeChars.
	public static string EncodeStr(string lStr)
	{
		byte[] lBytes=Encoding.UTF8.GetBytes(lStr ?? "");
		StringBuilder lOut=new StringBuilder(lBytes.Length*2);
		int lKey=0x5A;
		int lV;
		foreach (byte lB in lBytes)
		{
			lV=(lB+lKey)&0xFF;
			lKey=(lKey*31+lV+7)&0xFF;
			lOut.Append(lCodeChars[lV>>4]);
			lOut.Append(lCodeChars[lV&15]);
		}
		return lOut.ToString();
	}
	
	public static string DecodeStr(string lStr)
	{
		byte[] lBytes;
		int lKey=0x5A;
		int i, lHi, lLo, lV;
		if (lStr==null) lStr="";
		lBytes=new byte[lStr.Length/2];
		for (i=0; i<lBytes.Length; i++)
		{
			lHi=lCodeChars.IndexOf(lStr[i*2]);
			lLo=lCodeChars.IndexOf(lStr[i*2+1]);
			if (lHi<0 || lLo<0) break;
			lV=lHi*16+lLo;
			lBytes[i]=(byte)((lV-lKey)&0xFF);
			lKey=(lKey*31+lV+7)&0xFF;
		}
		return Encoding.UTF8.GetString(lBytes,0,i);
	}
}
