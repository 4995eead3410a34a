/*
 * Turns taps on the race screen into game actions for MainF. MouseUp reads the position where the
 * pointer was released and checks it against the on-screen buttons. On the result screen, a tap
 * either requests the next scene through the loading bar or toggles the jockey display. During a
 * user-controlled race, a tap appends action codes to the controlled horse's string in
 * RunV.gRacUserAction. DeviceGryo appends the left and right codes from device tilt instead of
 * from taps. ReleaseTexture drops the horse, jockey and silk texture references before the scene
 * changes.
 */
using UnityEngine;
using System.Xml.Serialization;

public partial class MainF : MonoBehaviour
{
   //--*=----> MainF <--------*	
    public virtual void MouseUp() {
      Event         e = Event.current;
      
			// Event.current is only set during OnGUI, so MouseUp has to be called from a GUI pass.
			lPressPos.x = e.mousePosition.x;
			lPressPos.y = e.mousePosition.y;
			
			lButtonUp	= false;
			if (Input.GetMouseButtonUp(0))
				lButtonUp = true;
			else {
			    // With no finger down on these devices, the position is moved off-screen to
			    // (-100,-100) so that no button rect can match it.
			    if ((PubF.gDevice == 1) || (PubF.gDevice == 2)) {		//#. i3GPhone or i4GPhone
			       if (Input.touchCount == 0) {
			       	lPressPos.x = -100;
					lPressPos.y = -100;
			       }
			    }
				PubF.gButUpLastStr  = "";
			}	
			
			// Each button check below needs isPress to be false and sets it to true on a hit, so
			// at most one button acts per call.
			isPress = false;
			
            //--=== 六顆按鍵共通區塊

			//-------- 結算畫面 ---------------
			if ((lResultScreen == true) && (lPressHold <= 0)) {        
				// Closing the results releases textures first. It then loads WinHorse once,
				// clearing its flag, or loads HorseInfo otherwise.
				if ((!isPress) && (lButtonUp == true) && (PubF.isButtonUp(ButCloseResult, lPressPos.x, lPressPos.y, "ButCloseResult", RunV.gTimeElapsed))) {
				    ReleaseTexture();
					if (WinHorseF.gWinHorseRun == true) {
						WinHorseF.gWinHorseRun = false;
						MsgBoxF.gShowLoadingBar	= true;
						MsgBoxF.gLoadingScene = "WinHorse";
					}
				    else {  
						MsgBoxF.gShowLoadingBar	= true;
						MsgBoxF.gLoadingScene = "HorseInfo";
					}
                    SoundF.SoundPlay(1, SoundF.AudBETSelect, 1, false);
                    // Setting lPressHold to 500 keeps this result-screen branch from running again
                    // until the hold has counted down to zero or below.
                    lPressHold = 500;
					isPress = true;
				}
				if ((!isPress) && (RunV.gRaceListSelectJockeyAI == 1) && (WinHorseF.gWinHorseRun == false)) {
				    if ((lButtonUp == true) && (PubF.isButtonUp(ButChange, lPressPos.x, lPressPos.y, "ButChange", RunV.gTimeElapsed))) {
					    if (lDisplayJockey == true) lDisplayJockey = false;
					    else lDisplayJockey = true;
					    
                   	    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
			            isPress = true;
					}
				}
			} else {

				// Last 400 is offered only while the leading horse, RunV.gRacRunSortHor[1], is
				// past 0 but short of gRacLastDistance[4]. Once lLast400 is set, this button is
				// not offered again.
				if ((RunV.gRacControlView == false) && (lLast400 == false) && (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > 0) && (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[4]) && (!isPress)) {
				   if ((lButtonUp == true) && (PubF.isButtonUp(ButLast400, lPressPos.x, lPressPos.y, "ButLast400", RunV.gTimeElapsed))) {
					   lLast400 = true;
					   isPress = true;
				   }
				}
	            
                if ((lGateDelateOK == true) && (RunV.gRacMode == 1) && (RunV.gRacControlView == true)) {
				   // Left and right are disabled for 1000 races. Otherwise they work only while
				   // the controlled horse is between gRacControlLFStart and gRacControlLFEnd.
				   if (RunV.gRacDistance != 1000) { 
						if ((RunV.gRacRunHor[RunV.gRacUserControlHorse] >= RunV.gRacControlLFStart) && (RunV.gRacRunHor[RunV.gRacUserControlHorse] <= RunV.gRacControlLFEnd)) {
							if ((!isPress) && (lButtonUp == true) && (PubF.isButtonUp(ButLeft, lPressPos.x, lPressPos.y, "ButLeft", RunV.gTimeElapsed))) {
							  // The code is appended only when the race status is 8, but the
							  // button interval of 200 is set in any status.
							  if (RunV.gRacStatus == 8)  RunV.gRacUserAction[RunV.gRacUserControlHorse] = RunV.gRacUserAction[RunV.gRacUserControlHorse] + "2";
							  lButtonLeftInterval = 200;
							  isPress = true;
							}
							if ((!isPress) && (lButtonUp == true) && (PubF.isButtonUp(ButRight, lPressPos.x, lPressPos.y, "ButRight", RunV.gTimeElapsed))) {
							  if (RunV.gRacStatus == 8)  RunV.gRacUserAction[RunV.gRacUserControlHorse] = RunV.gRacUserAction[RunV.gRacUserControlHorse] + "3";
							  lButtonRightInterval = 200;
							  isPress = true;
							}
						}
					}
					if ((!isPress) && (lButtonUp == true) && (PubF.isButtonUp(ButUp, lPressPos.x, lPressPos.y, "ButUp", RunV.gTimeElapsed))) {
						  if (RunV.gRacStatus == 8) { 
							// Up appends "5" once the horse has reached gRacRunDistance[4] and "1"
							// before that. Down below follows the same rule with "6" and "4".
							if (RunV.gRacRunHor[RunV.gRacUserControlHorse] >= RunV.gRacRunDistance[4]) RunV.gRacUserAction[RunV.gRacUserControlHorse] = RunV.gRacUserAction[RunV.gRacUserControlHorse] + "5";
							else 												 RunV.gRacUserAction[RunV.gRacUserControlHorse] = RunV.gRacUserAction[RunV.gRacUserControlHorse] + "1";
					      }
						  lButtonUpInterval = 200;
						  isPress = true;
					}
					if ((!isPress) && (lButtonUp == true) && (PubF.isButtonUp(ButDown, lPressPos.x, lPressPos.y, "ButDown", RunV.gTimeElapsed))) {
						  if (RunV.gRacStatus == 8) { 
						  	if (RunV.gRacRunHor[RunV.gRacUserControlHorse] >= RunV.gRacRunDistance[4]) RunV.gRacUserAction[RunV.gRacUserControlHorse] = RunV.gRacUserAction[RunV.gRacUserControlHorse] + "6";
							else 												 RunV.gRacUserAction[RunV.gRacUserControlHorse] = RunV.gRacUserAction[RunV.gRacUserControlHorse] + "4";
					      }
						  lButtonDownInterval = 200;
						  isPress = true;
					}
				}
				
			} 
        
    }

    public virtual void DeviceGryo() {
       //⊹ *======> DeviceGryo <============ >*
	   if ((RunV.gRacStatus == 8) && (RunV.gRacMode == 1) && (RunV.gRacControlView == true) && (RunV.gRacDistance != 1000)) {
		  // These are the same window checks as the tap buttons, but here status 8 is required
		  // before anything else.
		  if ((RunV.gRacRunHor[RunV.gRacUserControlHorse] >= RunV.gRacControlLFStart) && (RunV.gRacRunHor[RunV.gRacUserControlHorse] <= RunV.gRacControlLFEnd)) {
		   if (SystemInfo.supportsGyroscope == true) {
			if (Screen.orientation == ScreenOrientation.LandscapeLeft) {
			   	// The icon angle is gravity.x times 45, so 0.4 gives 18. A tilt more than 0.15
			   	// from lGryoCenter counts as steering: with a center of 0, x = 0.2 appends "3" and
			   	// x = -0.2 appends "2". A code is appended on every call while the tilt is held.
			   	liphone_iconAngle = Input.gyro.gravity.x * 45;
				if (Input.gyro.gravity.x >= lGryoCenter + 0.15f) {
							  lButtonRightInterval = 200;
							  RunV.gRacUserAction[RunV.gRacUserControlHorse] = RunV.gRacUserAction[RunV.gRacUserControlHorse] + "3";
				}
			 	else if (Input.gyro.gravity.x <= lGryoCenter - 0.15f) {
							  lButtonLeftInterval = 200;
							  RunV.gRacUserAction[RunV.gRacUserControlHorse] = RunV.gRacUserAction[RunV.gRacUserControlHorse] + "2";
				}
				// The angle returned by DrawTextureRotate replaces the stored angle.
				liphone_iconAngle = PubF.DrawTextureRotate(TexRA_iphone_icon, 480, 242, liphone_iconAngle);
			}
		   }
		  }
	   }
    }

    public virtual void ReleaseTexture() {
        //++++++++++++++Release Texture Start++++++++++++++++
        int i   = 0;
        // Indices run from 1 to gNoofRacingHorse and skip 0, so each array needs at least
        // gNoofRacingHorse + 1 slots.
        for(i = 1; i <= RunV.gNoofRacingHorse; i++) {
        TexHorse[i] 		= null;
        TexHorseHair[i] 	= null;
        TexJockey[i] 		= null;
        }
		
        lTexShirtBG = null;
		
        lTexCap0 		= null;
        lTexBody0 		= null;
        lTexSleeve0 	= null;
        
		lTexTempCap		= null;
        lTexTempBody	= null;
        lTexTempSleeve	= null;
		
		TexHorse_Shadow = null;
		
		lHorseBody 		= null;
		lHorseCloth 	= null;
		lHorseClothNo 	= null;
		lHorseObj 		= null;
		lHorseHair 		= null;
		
        TexPhoto 		= null;
        //--------------Release Texture End----------------
    }
	
	
	//*======== ApplicationPause ========* 
    public virtual void OnApplicationPause() {
       //⊹ *======> OnApplicationPause <============ >*
    }

    // MainF:Main function！！
    public virtual void Main() {
    }
}
