/*
 * Drives a message screen that has Back and Refresh buttons. Start calls Init, which prepares an
 * audio channel, lays out both buttons, loads textures from Resources and hides the loading bar.
 * Update adds the frame time in milliseconds to RunV.gTimeElapsed. OnGUI draws the screen and its
 * overlays, and when no overlay is up it polls MouseDown and then MouseUp. It then zeroes the
 * elapsed time, and that shared value drives every countdown here.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class MessageF : MonoBehaviour 
{
   //⊹ *======> MessageF <============ >*
    public    bool			lButtonUp;
	public    Vector2		lPressPos;
    public    bool          isPress;
    /// <summary>
    /// This is a hold in milliseconds during which input is ignored. It drains by RunV.gTimeElapsed
    /// in OnGUI.
    /// </summary>
    public    float			lPressHold = 500;
    
    public   Rect             ButBack;
    public   Rect             ButRefresh;
    
	/// <summary>
	/// These hold the remaining milliseconds of each button's pressed highlight. MouseDown sets
	/// them and Draw_ButtonShrink counts them down.
	/// </summary>
	public   float            lSHKBack;
	public   float            lSHKRefresh;
	
   //*=======================================* 
   //|	○ 共用圖形
   //*=======================================* 
    public   Texture          TexSI_event_bg1;
	
	//  二行訊息框
	public   Texture			TexMG_bg_cut_1;
	public   Texture			TexMG_bg_cut_2;
	public   Texture			TexMG_bg_cut_3;
	
	public   Texture			TexMG_btn_light;
	
	public   Texture			TexMG_L_dark;
	public   Texture			TexMG_R_dark;
	
	
   //*=======================================* 
   //|	○ 半按鈕級壓下去按鈕圖片
   //*=======================================* 
	public   Texture            TexSH_back_button_light;
	
	
   //--*=----> MessageF <--------*	
    public virtual void Start() {
        Init();
    }
	
	//*--------- Initial ---------* 
    public virtual void Init() {
        //⊹ *======> Initial Main System <============ >*
	    SoundF.Prepare_AudioChannel(1);
        Init_Button();
        LoadPrivateTexture();
		
		MsgBoxF.gShowLoadingBar		= false;
    }
	
   //*=======================================*
   //|	○ 按鍵初始化
   //*=======================================*
	public virtual void Init_Button() {
		int		i = 0;
		
		Input.ResetInputAxes();
		// With multi-touch off, only one touch drives the mouse state.
		Input.multiTouchEnabled 	= false;
		PubF.gButLastStr 			= "";
		PubF.gButInterval 			= 0;
		
		// Design coordinates are scaled through PubF. Back sits at (866,13) and Refresh 66 below
		// it at (866,79), both 90×54.
		ButBack		        		= new Rect(PubF.ALeft(866), PubF.ATop(13), PubF.AWidth(90), PubF.AHeight(54));
		ButRefresh		        	= new Rect(PubF.ALeft(866), PubF.ATop(79), PubF.AWidth(90), PubF.AHeight(54));
	}

    public virtual void LoadPrivateTexture() {
	    // A missing resource leaves the field null.
	    TexMG_bg_cut_1 			= (Texture)Resources.Load("MG_bg_cut_1");
        TexMG_bg_cut_2 			= (Texture)Resources.Load("MG_bg_cut_2");
        TexMG_bg_cut_3 			= (Texture)Resources.Load("MG_bg_cut_3");
        
		TexMG_btn_light 		= (Texture)Resources.Load("MG_btn_light");
	    
        TexMG_L_dark 			= (Texture)Resources.Load("MG_L_dark");
        TexMG_R_dark 			= (Texture)Resources.Load("MG_R_dark");
	
        TexSH_back_button_light = (Texture)Resources.Load("SH_back_button_light");
    
    }
	
	
	//*-------- O B J E C T -------
	//#* Update
	public virtual void Update () {
	   // Time is converted from seconds to milliseconds, so a 0.016 s frame adds 16.
	   RunV.gTimeElapsed += Time.deltaTime * 1000;
	}

    //# Unity 強制執行GUI
    public virtual void OnGUI() {
        //⊹ *======> MeesageBox OnGUI <============ >*
		
		//--- 如果在顯示遊戲連線中，整個畫面先Display的單調一些
		if ((DataProcF.gShowConnectBar == true) || (MsgBoxF.gShowLoadingBar == true))  PubF.gDefaultColor = new Color (0.3f, 0.3f, 0.3f, 1);
		else  						  										   	   PubF.gDefaultColor = Color.white;
		
		//---- Display Main GUI
		GUI.color	= PubF.gDefaultColor;
		Draw_Main();
		HorseInfoF.Draw_Credits();

		//---- Display 按鍵壓下去的圖層
		Draw_ButtonShrink();
		
		// Only one overlay is drawn, with the connect bar first, then the loading bar, then the
		// message box.
		if (DataProcF.gShowConnectBar == true) {
		      DataProcF.Draw_ConnectBar();
		} else if (MsgBoxF.gShowLoadingBar == true) {
		      MsgBoxF.Draw_LoadingBar();
		} else if (MsgBoxF.gMessageMode > 0) {
		      MsgBoxF.Draw_MsgBox();
		}
		
		GUI.color					= PubF.gDefaultColor;  //# Initial Color
		//Display System Information
		HorseInfoF.DisplaySystemInfo();	

        //--- 只有在對話框消失才執行
		if ((DataProcF.gShowConnectBar != true) && (MsgBoxF.gShowLoadingBar != true) && (MsgBoxF.gMessageMode == 0)) {
			if (lPressHold > 0) {
				// Starting from 500 with frames of about 16 ms, the hold ends after roughly 32
				// frames. A second OnGUI pass in the same frame subtracts 0, because the elapsed
				// time has already been reset.
				lPressHold				-= RunV.gTimeElapsed;
			} else {
				GUI.color			= Color.white;
				// As shown, MouseDown always returns false, so MouseUp runs on every pass that
				// gets here.
				if (!MouseDown()) {
					MouseUp();
				}
				GUI.color			= PubF.gDefaultColor;  //# Initial Color
			}
		}
        
        // The value is reset so the next Update adds up a fresh interval. Negative values are left
        // unchanged.
        if (RunV.gTimeElapsed > 0) RunV.gTimeElapsed = 0;
    }

    public virtual void Draw_Main() {
       //⊹ *======> Draw Main Control Message <============ >*
		int i = 0;

		PubF.DrawSimpleTexture(TexMG_bg_cut_1, 0, 0);
		// The top piece sits at y 0, then 92 strips every 5 px from y 50 to 505, then the bottom
		// piece at 507.
		for (i = 1; i <= 92; i++) PubF.DrawSimpleTexture(TexMG_bg_cut_2, 0, 50 + ((i - 1) * 5));
		PubF.DrawSimpleTexture(TexMG_bg_cut_3, 0, 507);

		//6個主按鈕
		HorseInfoF.DrawLogoBar();
		
		//左邊
		HorseInfoF.DrawButtonBar();
	}
	
	
   //*----(5)-----* GUI.DrawTexture  按鍵被Press按下去的圖片 *---
    public virtual void Draw_ButtonShrink() {
		int      i = 0;
		
		if (lSHKBack > 0) {
		    // The highlight is drawn at design coordinates just offset from the Back rect,
		    // (863,14) against (866,13).
		    PubF.DrawSimpleTexture(TexSH_back_button_light, 863, 14);
		    lSHKBack -= RunV.gTimeElapsed;
		}
		if (lSHKRefresh > 0) {
		    PubF.DrawSimpleTexture(TexSH_back_button_light, 863, 80);
		    lSHKRefresh -= RunV.gTimeElapsed;
		}
    }
    

//⊹ *=============================================== MouseUp() Input Start ===================================================== >*
    public virtual void MouseUp() {
        Event         e = Event.current;
      
			lPressPos.x = e.mousePosition.x;
			lPressPos.y = e.mousePosition.y;
			
			lButtonUp	= false;
			if (Input.GetMouseButtonUp(0))
				lButtonUp = true;
			else {
			    // On device types 1–4 with nothing held, the position is moved off-screen so no
			    // release can register.
			    if ((PubF.gDeviceType >= 1) && (PubF.gDeviceType <= 4) && (!Input.GetMouseButton(0))) {  //#... Android and IPhone  return 1, otherwise return 0
			       	lPressPos.x = -100;
					lPressPos.y = -100;
			    }
				PubF.gButUpLastStr  = "";
			}	
			
			isPress = false;

			if ((!isPress) && (lButtonUp == true) && (PubF.isButtonUp(ButBack, lPressPos.x, lPressPos.y, "ButBack", RunV.gTimeElapsed))) {
				   MsgBoxF.gShowLoadingBar	= true;
				   // Back returns to whatever scene ShopF.gBackScreen names, through the loading
				   // bar.
				   MsgBoxF.gLoadingScene = ShopF.gBackScreen;
				   
                   SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
				   isPress = true;
			}
			
			// Refresh only plays a sound and consumes the press.
			if ((!isPress) && (lButtonUp == true) && (PubF.isButtonUp(ButRefresh, lPressPos.x, lPressPos.y, "ButRefresh", RunV.gTimeElapsed))) {
                   
                   SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
				   isPress = true;
			}
	}
	
    public virtual bool MouseDown () {
      
		int i = 0;
		int j = 0;
		//--- 定義按鍵 ....
		Event         e = Event.current;
			// The position defaults to off-screen so that isButtonDown cannot match unless the
			// button is held.
			lPressPos.x = -100;
			lPressPos.y = -100;
			
			if (Input.GetMouseButton(0)) {
			  	lPressPos.x = e.mousePosition.x;
				lPressPos.y = e.mousePosition.y;
			} else {
				// Letting go clears PubF's last-pressed name and repeat interval.
				PubF.gButLastStr  = "";
				PubF.gButInterval = 0;
			}
		
		
			isPress = false;
					
			// A held button lights up for 100 ms, and the highlight is renewed on every poll while
			// it is held.
			if (PubF.isButtonDown(ButBack, lPressPos.x, lPressPos.y)) lSHKBack = 100;
			if (PubF.isButtonDown(ButRefresh, lPressPos.x, lPressPos.y)) lSHKRefresh = 100;
			
			return isPress;
        
    }

	
    // MessageF:Main function！！
    public virtual void Main() {
    }
}
