using System;

using UnityEngine;

[Serializable]
public class MsgBoxF : MonoBehaviour
{
	// 0: no box, 1: one button (OK), 2: Yes / No
	[NonSerialized]
	public static int gMessageMode;
	
	// Set when the box closes: 1 for OK or Yes, 2 for No; 0 while the box is open.
	[NonSerialized]
	public static int gMessageResult;
	
	// The speaker picture: 1 or 2.
	[NonSerialized]
	public static int gMessagePeople=1;
	
	// Lines 1 to 4 of the box; cleared when it closes.
	[NonSerialized]
	public static string[] gMessage=new string[6];
	
	/// <summary>
	/// Cleared by Draw_LoadingBar once the bar has filled.
	/// </summary>
	[NonSerialized]
	public static bool gShowLoadingBar;
	
	/// <summary>
	/// Scene name given to Application.LoadLevel when the bar fills.
	/// </summary>
	[NonSerialized]
	public static string gLoadingScene="";
	
	/// <summary>
	/// Index 0 of TexMB_people is left empty, so speaker numbers 1 and 2 index it directly.
	/// </summary>
	static Texture TexMB_box;
	static Texture[] TexMB_people=new Texture[3];
	static Texture TexMB_btn_OK;
	static Texture TexMB_btn_Yes;
	static Texture TexMB_btn_No;
	static Texture TexMB_btn_light;
	static Texture TexLB_bar_bg;
	static Texture TexLB_bar;
	
	/// <summary>
	/// Time gathered by Draw_LoadingBar in RunV.gTimeElapsed's units.
	/// </summary>
	static float lLoadingTime;
	
	const float lLoadingBarTime=300;
	
	static void LoadTexture()
	{
		// TexMB_box stands for the whole set: once it is loaded, later calls return at once.
		if (TexMB_box!=null) return;
		TexMB_box=(Texture)Resources.Load("MB_box");
		TexMB_people[1]=(Texture)Resources.Load("MB_people1");
		TexMB_people[2]=(Texture)Resources.Load("MB_people2");
		TexMB_btn_OK=(Texture)Resources.Load("MB_btn_OK");
		TexMB_btn_Yes=(Texture)Resources.Load("MB_btn_Yes");
		TexMB_btn_No=(Texture)Resources.Load("MB_btn_No");
		TexMB_btn_light=(Texture)Resources.Load("MB_btn_light");
		TexLB_bar_bg=(Texture)Resources.Load("LB_bar_bg");
		TexLB_bar=(Texture)Resources.Load("LB_bar");
	}
	
	public static void Draw_MsgBox()
	{
		Draw_MsgBox(new Vector2(0,230));
	}
	
	// The box is a 960 x 180 strip with its top-left corner at lPos: speaker on the left, the lines
	// in the middle, the buttons on the right. It takes its own clicks.
	public static void Draw_MsgBox(Vector2 lPos)
	{
		int i;
		float lX=lPos.x;
		float lY=lPos.y;
		// Sizes are in the 960 x 640 design screen and scaled by ARect; OK sits between the places
		// of Yes and No, which do not overlap.
		Rect lButOK=PubF.ARect(lX+780,lY+62,160,56);
		Rect lButYes=PubF.ARect(lX+780,lY+22,160,56);
		Rect lButNo=PubF.ARect(lX+780,lY+102,160,56);
		Event e=Event.current;
		float lPressX=e.mousePosition.x;
		float lPressY=e.mousePosition.y;
		
		LoadTexture();
		// A result set by CloseBox lasts only until the next call, so callers read it before
		// drawing the box again.
		gMessageResult=0;
		GUI.color=Color.white;
		GUI.DrawTexture(PubF.ARect(lX,lY,960,180),TexMB_box,ScaleMode.StretchToFill,true,0);
		// Any speaker number other than 1 or 2 draws no picture.
		if (gMessagePeople>=1 && gMessagePeople<=2)
			GUI.DrawTexture(PubF.ARect(lX+10,lY+10,160,160),TexMB_people[gMessagePeople],ScaleMode.StretchToFill,true,0);
		for (i=1; i<=4; i++)
			if (gMessage[i]!=null && gMessage[i]!="")
				PubF.DrawTextWrap(gMessage[i],lX+185,lY+8+(i-1)*41,580,40,TxtF.gFont_11_11,Color.white,Color.white,3);
		
		// Any mode other than 1, including 2, shows Yes and No.
		if (gMessageMode==1)
		{
			GUI.DrawTexture(lButOK,TexMB_btn_OK,ScaleMode.StretchToFill,true,0);
			// The light overlay only shows a held button; the choice is made on release below.
			if (Input.GetMouseButton(0) && PubF.isButtonDown(lButOK,lPressX,lPressY))
				GUI.DrawTexture(lButOK,TexMB_btn_light,ScaleMode.StretchToFill,true,0);
		}
		else
		{
			GUI.DrawTexture(lButYes,TexMB_btn_Yes,ScaleMode.StretchToFill,true,0);
			GUI.DrawTexture(lButNo,TexMB_btn_No,ScaleMode.StretchToFill,true,0);
			if (Input.GetMouseButton(0) && PubF.isButtonDown(lButYes,lPressX,lPressY))
				GUI.DrawTexture(lButYes,TexMB_btn_light,ScaleMode.StretchToFill,true,0);
			if (Input.GetMouseButton(0) && PubF.isButtonDown(lButNo,lPressX,lPressY))
				GUI.DrawTexture(lButNo,TexMB_btn_light,ScaleMode.StretchToFill,true,0);
		}
		GUI.color=PubF.gDefaultColor;
		
		// On a pass without a release gButUpLastStr is cleared, so the next release can be taken
		// by exactly one isButtonUp call.
		if (!Input.GetMouseButtonUp(0))
		{
			PubF.gButUpLastStr="";
			return;
		}
		if (gMessageMode==1)
		{
			if (PubF.isButtonUp(lButOK,lPressX,lPressY,"MsgBoxOK",RunV.gTimeElapsed)) CloseBox(1);
		}
		else
		{
			if (PubF.isButtonUp(lButYes,lPressX,lPressY,"MsgBoxYes",RunV.gTimeElapsed)) CloseBox(1);
			else if (PubF.isButtonUp(lButNo,lPressX,lPressY,"MsgBoxNo",RunV.gTimeElapsed)) CloseBox(2);
		}
	}
	
	/// <summary>
	/// All six entries are cleared, including 0 and 5.
	/// </summary>
	static void CloseBox(int lResult)
	{
		int i;
		gMessageResult=lResult;
		gMessageMode=0;
		for (i=0; i<gMessage.Length; i++) gMessage[i]="";
	}
	
	// A short bar fills over lLoadingBarTime ms, then gLoadingScene is opened.
	public static void Draw_LoadingBar()
	{
		LoadTexture();
		lLoadingTime+=RunV.gTimeElapsed;
		GUI.DrawTexture(PubF.ARect(280,300,400,40),TexLB_bar_bg,ScaleMode.StretchToFill,true,0);
		// Example: with RunV.gTimeElapsed 20 a pass, the bar grows 390*20/300 = 26 units a pass
		// and is full after 15; Min keeps it at 390.
		GUI.DrawTexture(PubF.ARect(285,305,390*Mathf.Min(lLoadingTime/lLoadingBarTime,1),30),TexLB_bar,ScaleMode.StretchToFill,true,0);
		if (lLoadingTime>=lLoadingBarTime)
		{
			// Reset before the scene loads, so the next bar starts empty.
			lLoadingTime=0;
			gShowLoadingBar=false;
			Application.LoadLevel(gLoadingScene);
		}
	}
}
