/*
 * Picks and plays animation clips for each horse and jockey from race state, and scales their
 * playback speed. It also places the main camera and the start gate, and advances the race state
 * machine. ChangeAnimationAction and ChangeAnimationSpeed share RunV.gRacRunHorseActionNo and
 * gRacRunJockeyActionNo, so a speed change applies to whichever clip pair the action method last
 * chose. CalHorsePos moves RunV.gRacStatus from 6 through 7 to 8 in mode 1, accumulating
 * RunV.gTimeElapsed into class fields across calls, while mode 2 replays stored values instead.
 * SetGatePos assigns gGateObject and its clip wrap modes, which CalHorsePos relies on when it
 * plays "OpenGate".
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

public partial class MainF : MonoBehaviour {
	/// <summary>
	/// Chooses a horse and jockey clip index for one horse and cross-fades both, but only when none
	/// of horse actions 1–11 is playing, so a running clip is never cut short. A horse whose
	/// gRacRunHor is at or below zero gets a random idle pair and is flagged in
	/// gHorseAnimationFirstTime. Once it has moved, that flag makes the first call stop the idle
	/// clips before it picks a running pair.
	/// </summary>
	virtual public void ChangeAnimationAction (int lHorseNo) {
		if ( RunV.gRacRunHor[lHorseNo] <= 0 ) {			// 在柵內, 沒有繪圖馬
			if ( !CheckHorseAnimationIsPlay(lHorseNo) ) {
				// Random.value is in [0,1], so lIdleAction is 1–5, with 6 possible only when the value
				// is exactly 1. That case falls through to the else branch.
				float lIdleAction = PubF.Int(UnityEngine.Random.value * 5) + 1;
				if ( lIdleAction == 2 ) {		// 嘶
					RunV.gRacRunHorseActionNo[lHorseNo]  = 10;
					RunV.gRacRunJockeyActionNo[lHorseNo]  = 14;
				}
				else if ( lIdleAction == 3 ) {		// 捻2
					RunV.gRacRunHorseActionNo[lHorseNo]  = 9;
					RunV.gRacRunJockeyActionNo[lHorseNo]  = 15;
				}
				else if ( lIdleAction == 4 ) {		// 捻3
					RunV.gRacRunHorseActionNo[lHorseNo]  = 9;
					RunV.gRacRunJockeyActionNo[lHorseNo]  = 16;
				}
				else if ( lIdleAction == 5 ) {		// 抓4
					RunV.gRacRunHorseActionNo[lHorseNo]  = 11;
					RunV.gRacRunJockeyActionNo[lHorseNo]  = 17;
				}
				else { // lIdleAction==1	// 捻1
					RunV.gRacRunHorseActionNo[lHorseNo]  = 9;
					RunV.gRacRunJockeyActionNo[lHorseNo]  = 13;
				}
					
				// The clip names come from RunV.gRunHorseAction and gRunJockeyAction, indexed by
				// the numbers just set; the fade length is 0.02 seconds.
				gRunHorse[lHorseNo].GetComponent<Animation>().CrossFade (RunV.gRunHorseAction [RunV.gRacRunHorseActionNo[lHorseNo]],  0.02F);
				gRunJockey[lHorseNo].GetComponent<Animation>().CrossFade (RunV.gRunJockeyAction[RunV.gRacRunJockeyActionNo[lHorseNo]], 0.02F);
				// Setting the flag here makes the else branch stop these idle clips once the horse
				// has moved. Without that, a still-playing idle clip (horse actions 9–11 fall in
				// the checked range) would keep CheckHorseAnimationIsPlay true and block the
				// switch to a running action.
				RunV.gHorseAnimationFirstTime[lHorseNo]=true;
			}
		}
		else {
			// 用gHorseAnimationFirstTime來判斷是否為馬匹動畫的第一次作
			if (RunV.gHorseAnimationFirstTime[lHorseNo]==true) {
				// Stop with no argument halts every clip on the component, so the check below
				// finds nothing playing and a running action is chosen in this same call.
				gRunHorse[lHorseNo].GetComponent<Animation>().Stop();
				gRunJockey[lHorseNo].GetComponent<Animation>().Stop();
				RunV.gHorseAnimationFirstTime[lHorseNo] = false;
			}
			if (!CheckHorseAnimationIsPlay(lHorseNo)) {
				// For a 1200 race the threshold is 1200*100+2000 = 122000. Because this test comes
				// first, a horse past that point gets action pair 1 whatever its image number.
				if (RunV.gRacRunHor[lHorseNo] > RunV.gRacDistance * 100 + 2000 )			// 過了終點馬為半跑
				{
					RunV.gRacRunHorseActionNo[lHorseNo]  = 1;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 1;
				}
				else if (PubF.gDisplayLevel == 0 && lHorseNo != RunV.gRacUserControlHorse && RunV.gRacRunHor[lHorseNo] > RunV.gRacLastDistance[5-1] )				// 好柵馬
				{
					// Reached only at display level 0, for horses other than the user's that are
					// past gRacLastDistance[4]. The horse uses action 8, and the jockey uses 11
					// for image numbers 9 or 10 and 9 otherwise, ahead of the image-number
					// branches below.
					RunV.gRacRunHorseActionNo[lHorseNo]  = 8;
					if ( RunV.gRacRunImageNo[lHorseNo] == 9 || RunV.gRacRunImageNo[lHorseNo] == 10 )
						RunV.gRacRunJockeyActionNo[lHorseNo] = 11;
					else
						RunV.gRacRunJockeyActionNo[lHorseNo] = 9;
				}
				else if (RunV.gRacRunImageNo[lHorseNo] == 2 )			// 跑
				{
					// Image numbers 2 to 8 map to horse/jockey pairs 2, 8, 3, 4, 5, 6 and 7 in
					// turn, with no whip sound.
					RunV.gRacRunHorseActionNo[lHorseNo]  = 2;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 2;
				}
				else if (RunV.gRacRunImageNo[lHorseNo] == 3 )			// 出力跑
				{
					RunV.gRacRunHorseActionNo[lHorseNo]  = 8;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 8;
				}
				else if (RunV.gRacRunImageNo[lHorseNo] == 4 )			// 走
				{
					RunV.gRacRunHorseActionNo[lHorseNo]  = 3;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 3;
				}
				else if (RunV.gRacRunImageNo[lHorseNo] == 5 )			// 跳步
				{
					RunV.gRacRunHorseActionNo[lHorseNo]  = 4;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 4;
				}
				else if (RunV.gRacRunImageNo[lHorseNo] == 6 )			// 正步
				{
					RunV.gRacRunHorseActionNo[lHorseNo]  = 5;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 5;
				}
				else if (RunV.gRacRunImageNo[lHorseNo] == 7 )			// 快步
				{
					RunV.gRacRunHorseActionNo[lHorseNo]  = 6;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 6;
				}
				else if (RunV.gRacRunImageNo[lHorseNo] == 8 )			// 飛馳
				{
					RunV.gRacRunHorseActionNo[lHorseNo]  = 7;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 7;
				}
				else if (RunV.gRacRunImageNo[lHorseNo] == 9 )			// 急跑
				{
					// Image numbers 9 to 12 all use horse action 8 and call PlayWhip. The jockey
					// action depends on display level for 9 and 11 and is fixed for 10 and 12.
					RunV.gRacRunHorseActionNo[lHorseNo]  = 8;
					if (PubF.gDisplayLevel == 0) RunV.gRacRunJockeyActionNo[lHorseNo] = 11;
					else RunV.gRacRunJockeyActionNo[lHorseNo] = 12;
					// A new action, and so this call, happens only after the previous clip has
					// stopped, so whip sounds follow clip restarts rather than every call.
					PlayWhip(lHorseNo);
				}
				else if (RunV.gRacRunImageNo[lHorseNo] == 10 )			// 悶跑
				{
					RunV.gRacRunHorseActionNo[lHorseNo]  = 8;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 11;
					PlayWhip(lHorseNo);
				}
				else if (RunV.gRacRunImageNo[lHorseNo] == 11 )			// 緊收
				{
					RunV.gRacRunHorseActionNo[lHorseNo]  = 8;
					if (PubF.gDisplayLevel == 0) RunV.gRacRunJockeyActionNo[lHorseNo] = 9;
					else RunV.gRacRunJockeyActionNo[lHorseNo] = 10;
					PlayWhip(lHorseNo);
				}
				else if (RunV.gRacRunImageNo[lHorseNo] == 12 )			// 半速跑
				{
					RunV.gRacRunHorseActionNo[lHorseNo]  = 8;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 9;
					PlayWhip(lHorseNo);
				}
				else if (RunV.gRacRunHor[lHorseNo] > RunV.gRacRunDistance[5-1] )				// 倒數第二百碼
				{
					// No image number matched: past gRacRunDistance[4] the horse uses pair 8,
					// otherwise the default pair 1.
					RunV.gRacRunHorseActionNo[lHorseNo]  = 8;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 8;
				}
				else
				{
					RunV.gRacRunHorseActionNo[lHorseNo]  = 1;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 1;
				}
				
				gRunHorse[lHorseNo].GetComponent<Animation>().CrossFade	(RunV.gRunHorseAction [RunV.gRacRunHorseActionNo[lHorseNo]], 0.02F);
				gRunJockey[lHorseNo].GetComponent<Animation>().CrossFade(RunV.gRunJockeyAction[RunV.gRacRunJockeyActionNo[lHorseNo]], 0.02F);
			}
		}
	}
	
	/// <summary>
	/// Plays the whip sound on audio source 0 only for the user's horse, and only while
	/// RunV.gRacControlView is true. The parameter is an object, so the comparison uses Boo's
	/// runtime equality. With no clip on source 0 the sound plays at once; otherwise it waits until
	/// lPlayWhipInterval reaches that clip's length in seconds.
	/// </summary>
	virtual public void PlayWhip(object lHorseNo) {
		if ( Boo.Lang.Runtime.RuntimeServices.EqualityOperator(lHorseNo , RunV.gRacUserControlHorse ) && RunV.gRacControlView == true ) {
			bool lPlay = false;
			if (SoundF.AudSource[0].clip == null ) {		// 沒有聲音檔
				lPlay = true;
			}
			else {
				// gTimeElapsed is divided by 1000 to compare with clip.length in seconds; e.g. 45
				// adds 0.045. Time only adds up on calls here, so gaps between whip calls are not
				// counted.
				lPlayWhipInterval += RunV.gTimeElapsed / 1000 ;				// 經過的時間
				if (!(lPlayWhipInterval < SoundF.AudSource[0].clip.length )) {				// 已超過揮鞭的聲音
					lPlay = true;
				}
			}
			if ( lPlay ) {
				SoundF.SoundPlay(0, Audwhip1, 0.6F, false);
				// Resetting after each play makes the next whip wait a full clip length of
				// accumulated time.
				lPlayWhipInterval = 0;
			}
		}
	}
	
	/// <summary>
	/// Reports whether any horse action 1–11 is playing on this horse's Animation. Jockey clips,
	/// index 0 and indexes above 11 are not checked.
	/// </summary>
	virtual public bool CheckHorseAnimationIsPlay (int lHorseNo) {
		bool lPlaying = false;
		for( int lAction = 1; lAction <= 11; ++ lAction ) {
			if (gRunHorse[lHorseNo].GetComponent<Animation>().IsPlaying(RunV.gRunHorseAction[lAction]) ) {
				lPlaying = true;
				break;
			}
		}
		return lPlaying;
	}
	
	/// <summary>
	/// Computes one playback speed and applies it to this horse's current horse clip and jockey
	/// clip. The user's horse gets a fixed 1.15 when gRacMode is 1 or more, else 1.20. Other horses
	/// get a random value while gRacStatus is 5–7, or a value from their gap to the fastest horse
	/// when their speed is positive. If no case applies, lSpeed stays 0 and the clips are set to
	/// speed 0.
	/// </summary>
	virtual public void ChangeAnimationSpeed (int lHorseNo) {

		float lSpeed = 0;
	// 加速度速率
		if (lHorseNo == RunV.gRacUserControlHorse) {
			if (RunV.gRacMode >= 1) {
				lSpeed = 1.15F;
			} else {
				lSpeed = 1.20F;					// 正常最大加速度速率
			}
			
		} else if (RunV.gRacStatus >= 5 && RunV.gRacStatus <= 7) {										// 比賽進行中
			// Random.value in [0,1] gives a speed from 1.0 to 1.3.
			lSpeed = 1 +  UnityEngine.Random.value * 3 / 10;									// 在柵內的速度提高

		} else if (RunV.gRacRunCurSpeed[lHorseNo] > 0)	{															// 有繪圖前馬才處理
			if (RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[5-1] ) {													// 尚未進入減速區時
				// Speed drops 0.2 per 30 units behind the fastest horse, clamped to 1.05–1.25. A
				// gap of 15 gives 1.25 − 0.1 = 1.15, and 30 or more hits 1.05; a horse faster than
				// the recorded fastest clamps to 1.25.
				lSpeed = 1.25F - (RunV.gRacRunCurSpeed[RunV.gRacRunTheFastestHorseNo] - RunV.gRacRunCurSpeed[lHorseNo]) / 30F * 0.2F;		// 平均速度1.0~2.9M為1.25 ~ 1.05倍
				if (lSpeed > 1.25F) {
					lSpeed = 1.25F;
				} else if (lSpeed < 1.05F) {
					lSpeed = 1.05F;
				}
			 } else {																						// 進入減速區時依速度決定動畫速度
				// Past gRacRunDistance[4], speed drops 0.3 per 80 units from 1.35, clamped to
				// 1.05–1.35. A gap of 40 gives 1.35 − 0.15 = 1.2, and 80 reaches 1.05.
				lSpeed = 1.35F - (RunV.gRacRunCurSpeed[RunV.gRacRunTheFastestHorseNo] - RunV.gRacRunCurSpeed[lHorseNo]) / 80F * 0.3F;		// 平均速度1.0~2.9M為1.25 ~ 1.05倍，改為為1.35 ~ 1.05倍
				if (lSpeed > 1.35F) {
					lSpeed = 1.35F;
				} else if (lSpeed < 1.05F) {
					lSpeed = 1.05F;
				}
			}
		}
		// Index 0 means no clip has been chosen yet, so the speed is not set.
		if (RunV.gRacRunHorseActionNo[lHorseNo] > 0) {
			gRunHorse[lHorseNo].GetComponent<Animation>()[RunV.gRunHorseAction[RunV.gRacRunHorseActionNo[lHorseNo]]].speed = lSpeed;
		}
		if (RunV.gRacRunJockeyActionNo[lHorseNo] > 0) {
			gRunJockey[lHorseNo].GetComponent<Animation>()[RunV.gRunJockeyAction[RunV.gRacRunJockeyActionNo[lHorseNo]]].speed = lSpeed;
		}
	}
	
	/// <summary>
	/// Eases lRunCurCamMove toward lRunCamMove by 150 per second (gTimeElapsed × 0.001), clamping
	/// so it never overshoots. It then places the camera lDiffDistance back from lVec along lAngle
	/// and writes position and rotation into RunV.gMainCamPos/gMainCamRot and Camera.main. Track
	/// x/z map to Unity z and −x divided by 100, the same swap SetGatePos uses.
	/// </summary>
	virtual public void SetCamfocusVector (Vector3 lVec, float lAngle, float lDiffDistance, float lY) {
		Vector3 lCamPos = default(Vector3);
		if ( lRunCurCamMove > lRunCamMove ) {
			lRunCurCamMove -= (150 * RunV.gTimeElapsed * 0.001F) ;
			if ( lRunCurCamMove < lRunCamMove ) {
				lRunCurCamMove = lRunCamMove;
			}
		}
		else if (lRunCurCamMove < lRunCamMove) {
			lRunCurCamMove += (150 * RunV.gTimeElapsed * 0.001F) ;
			if ( lRunCurCamMove > lRunCamMove ) {
				lRunCurCamMove = lRunCamMove;
			}
		}
		// The angle is (lAngle − 180)/180 scaled by RunV.gPI. At lAngle 180 it is 0, so sin is 0
		// and cos is 1: the camera keeps lVec.x and sits at lVec.z − lDiffDistance.
		lCamPos.x = lVec.x - lDiffDistance * Mathf.Sin(((lAngle - 180) / 180F) * RunV.gPI );
		lCamPos.z = lVec.z - lDiffDistance * Mathf.Cos(((lAngle - 180) / 180F) * RunV.gPI );
		// Camera 1 sits higher (300 + lY against 220 + lY before the /100) with a smaller pitch.
		// Both modes yaw by lAngle + lRunCurCamMove − 270.
		if ( lControlHorseCamNo == 1 ) {
			RunV.gMainCamPos.x = lCamPos.z / 100;
			RunV.gMainCamPos.y = (300 + (lY) ) / 100;			// 300
			RunV.gMainCamPos.z = lCamPos.x * -1 / 100;
			if( PubF.gDisplayLevel == 0) RunV.gMainCamRot.x = 12;		// 12
			else RunV.gMainCamRot.x = 10;
			RunV.gMainCamRot.y = lAngle + lRunCurCamMove - 270;
			RunV.gMainCamRot.z = 0;
		}
		else {
			RunV.gMainCamPos.x = lCamPos.z / 100;
			RunV.gMainCamPos.y = (220 + (lY) ) / 100;			// 220
			RunV.gMainCamPos.z = lCamPos.x * -1 / 100;
			RunV.gMainCamRot.x = 14;
			RunV.gMainCamRot.y = lAngle + lRunCurCamMove - 270;
			RunV.gMainCamRot.z = 0;
		}
			Camera.main.transform.position = RunV.gMainCamPos;
			Camera.main.transform.eulerAngles = RunV.gMainCamRot;
			
			// Display level 0 uses the narrower 25 field of view.
			if( PubF.gDisplayLevel == 0) Camera.main.fieldOfView = 25;
			else Camera.main.fieldOfView = 30;
			
	}

	/// <summary>
	/// Finds the gate object, switches three gate materials to Unlit shaders at display level 0,
	/// loops "idle" and sets "OpenGate" to play once. It then picks a start point from
	/// RunV.gRacLand and gRacDistance, offset 140 units along z from the start coordinate, and adds
	/// a yaw. A land/distance pair matched by no branch leaves lGatePos as it was and adds no yaw
	/// here.
	/// </summary>
	virtual public void SetGatePos() {
		gGateObject = GameObject.Find("PlayGround_HK_StartPointGate");

		if( PubF.gDisplayLevel == 0 ) {
			GameObject.Find("StartPointGate_model").GetComponent<Renderer>().materials[1].shader = Shader.Find("Unlit/Texture");
			GameObject.Find("StartPointGate_model").GetComponent<Renderer>().materials[2].shader = Shader.Find("Unlit/Transparent");
			GameObject.Find("StartPointGateLight").GetComponent<Renderer>().material.shader = Shader.Find("Unlit/Transparent");
		}
		gGateObject.GetComponent<Animation>()["idle"].wrapMode = WrapMode.Loop;
		gGateObject.GetComponent<Animation>()["OpenGate"].wrapMode = WrapMode.Once;
		gGateObject.GetComponent<Animation>().Play("idle");

		if (RunV.gRacLand == 1) {
			if (RunV.gRacDistance == 1000) {
				// Starts offset by −140 in z add 90 to the yaw, and those offset by +140 add 270,
				// so each offset sign keeps its own yaw.
				lGatePos = new Vector3( RunV.gRunGrass1000StartX, 0, 
				                       RunV.gRunGrass1000StartZ - 140 );			// 出發位置
				Vector3 temp_vector2 = gGateObject.transform.eulerAngles;
				temp_vector2.y += 90;
				gGateObject.transform.eulerAngles = temp_vector2;
			} else if (RunV.gRacDistance == 1200)	{
				lGatePos = new Vector3( RunV.gRunGrass1200StartX, 0, 
				                       RunV.gRunGrass1200StartZ + 140 );			// 出發位置
				Vector3 temp_vector3 = gGateObject.transform.eulerAngles;
				temp_vector3.y += 270;
				gGateObject.transform.eulerAngles = temp_vector3;
			} else if (RunV.gRacDistance == 1400)	{
				lGatePos = new Vector3( RunV.gRunGrass1400StartX, 0, 
				                       RunV.gRunGrass1400StartZ + 140 ) ;			// 出發位置
				Vector3 temp_vector4 = gGateObject.transform.eulerAngles;
				temp_vector4.y += 270;
				gGateObject.transform.eulerAngles = temp_vector4;
			} else if (RunV.gRacDistance == 1600)	{
				lGatePos = new Vector3( RunV.gRunGrass1600StartX, 0, 
				                       RunV.gRunGrass1600StartZ + 140 );				// 出發位置
				
				Vector3 temp_vector5 = gGateObject.transform.eulerAngles;
				temp_vector5.y += 270;
				gGateObject.transform.eulerAngles = temp_vector5;
			} else if (RunV.gRacDistance == 1800)	{
				lGatePos = new Vector3( RunV.gRunGrass1800StartX, 0, 
				                       RunV.gRunGrass1800StartZ + 140 ) ;			// 出發位置
				
				Vector3 temp_vector6 = gGateObject.transform.eulerAngles;
				temp_vector6.y += 270;
				gGateObject.transform.eulerAngles = temp_vector6;
			} else if (RunV.gRacDistance == 2000)	{
				lGatePos = new Vector3( RunV.gRunGrass2000StartX, 0, 
				                       RunV.gRunGrass2000StartZ - 140 );			// 出發位置
				Vector3 temp_vector7 = gGateObject.transform.eulerAngles;
				temp_vector7.y += 90;
				gGateObject.transform.eulerAngles = temp_vector7;
			} else if (RunV.gRacDistance == 2200)	{
				lGatePos = new Vector3( RunV.gRunGrass2200StartX, 0, 
				                       RunV.gRunGrass2200StartZ - 140 );			// 出發位置
				Vector3 temp_vector8 = gGateObject.transform.eulerAngles;
				temp_vector8.y += 90;
				gGateObject.transform.eulerAngles = temp_vector8;
			} else if (RunV.gRacDistance == 2400)	{
				lGatePos = new Vector3( RunV.gRunGrass2400StartX, 0, 
				                       RunV.gRunGrass2400StartZ - 140 ) ;		// 出發位置
				Vector3 temp_vector9 = gGateObject.transform.eulerAngles;
				temp_vector9.y += 90;
				gGateObject.transform.eulerAngles = temp_vector9;
			}
		} else if (RunV.gRacLand == 3) {
			if (RunV.gRacDistance == 1200)	{
				lGatePos = new Vector3( RunV.gRunDirt1200StartX, 0, 
				                       RunV.gRunDirt1200StartZ + 140 );			// 出發位置
				Vector3 temp_vector10 = gGateObject.transform.eulerAngles;
				temp_vector10.y += 270;
				gGateObject.transform.eulerAngles = temp_vector10;
			} else if (RunV.gRacDistance == 1650)	{
				lGatePos = new Vector3( RunV.gRunDirt1650StartX, 0, 
				                       RunV.gRunDirt1650StartZ - 140 );			// 出發位置
				Vector3 temp_vector11 = gGateObject.transform.eulerAngles;
				temp_vector11.y += 90;
				gGateObject.transform.eulerAngles = temp_vector11;
			} else if (RunV.gRacDistance == 1800)	{
				lGatePos = new Vector3( RunV.gRunDirt1800StartX, 0, 
				                       RunV.gRunDirt1800StartZ - 140 );			// 出發位置
				Vector3 temp_vector12 = gGateObject.transform.eulerAngles;
				temp_vector12.y += 90;
				gGateObject.transform.eulerAngles = temp_vector12;
			} else if (RunV.gRacDistance == 2000)	{
				lGatePos = new Vector3( RunV.gRunDirt2000StartX, 0, 
				                       RunV.gRunDirt2000StartZ - 140 );			// 出發位置
				Vector3 temp_vector13 = gGateObject.transform.eulerAngles;
				temp_vector13.y += 90;
				gGateObject.transform.eulerAngles = temp_vector13;
			}
		}
			
		// Land 2 matches no branch above and uses whatever lGatePos holds, mapped straight (x to
		// x, z to z) with +270 yaw. Other lands use the swapped mapping x = z/100 and z = −x/100
		// with −90 yaw.
		if (RunV.gRacLand == 2 ) {
			Vector3 temp_vector14 = gGateObject.transform.position;
			temp_vector14.x = lGatePos.x / 100;
			gGateObject.transform.position = temp_vector14;
			Vector3 temp_vector15 = gGateObject.transform.position;
			temp_vector15.y = lGatePos.y / 100;
			gGateObject.transform.position = temp_vector15;
			Vector3 temp_vector16 = gGateObject.transform.position;
			temp_vector16.z = lGatePos.z / 100;
			gGateObject.transform.position = temp_vector16;
			Vector3 temp_vector17 = gGateObject.transform.eulerAngles;
			temp_vector17.y += 270;
			gGateObject.transform.eulerAngles = temp_vector17;
		} else {
			Vector3 temp_vector18 = gGateObject.transform.position;
			temp_vector18.x = lGatePos.z / 100;
			gGateObject.transform.position = temp_vector18;
			Vector3 temp_vector19 = gGateObject.transform.position;
			temp_vector19.y = lGatePos.y / 100;
			gGateObject.transform.position = temp_vector19;
			Vector3 temp_vector20 = gGateObject.transform.position;
			temp_vector20.z = lGatePos.x / -100;
			gGateObject.transform.position = temp_vector20;
			Vector3 temp_vector21 = gGateObject.transform.eulerAngles;
			temp_vector21.y -= 90;
			gGateObject.transform.eulerAngles = temp_vector21;
		}
	}

	/// <summary>
	/// Advances the race each call. In mode 1, status 6 counts lGateDelateCount up to opening.
	/// Status 7 waits 500 on lRunCountDownFlag, then plays "OpenGate" and sets status 8. Status 8
	/// runs simulation steps of 45, and status 9 stops sound, settles results and prepares the
	/// replay. In mode 2, status 8 reads replay values instead of simulating.
	/// </summary>
	virtual public void CalHorsePos() {
		if ( RunV.gRacMode == 1 ) {
			if (RunV.gRacStatus == 6 )				// 比賽模式,開柵中顯示比賽因馬片未load出來,改成倒數5秒
			{
				lGateDelateCount += RunV.gTimeElapsed;
				if (RunV.gRacControlView == true ) {			// 有自己的馬
					// With the user's own horse, gRacCountDown steps 0→5→4→3→2→1→0, one step per
					// call through this else-if chain, each firing when lGateDelateCount reaches
					// 5000, 6000, 7000, 8000, 9000 and then 10000. At 5000 a ding plays and the
					// value becomes 5; at 10000 the gate sounds play and status becomes 7.
					if (RunV.gRacCountDown == 1 ) {		// 59分
						if (!(lGateDelateCount < 10000) ) {			// 倒數執行 10秒
							if (PubF.gDisplayLevel == 1) SoundF.SoundPlay(2, AudRacingStart, 0.5F, false) ;				// 群眾
							SoundF.SoundPlay(0, AudStandOpen, 1, false) ;				// 開柵聲
							RunV.gRacStatus = 7;									// 開柵中
							RunV.gRacCountDown = 0 ;
						}
					}
					else if (RunV.gRacCountDown == 2 ) {		// 58分
						if (!(lGateDelateCount < 9000) ) {		// 倒數執行 9秒
							SoundF.SoundPlay(1, AudDing, 1, false) ;				// 警鈴					
							RunV.gRacCountDown = 1 ;
						}
					}
					else if (RunV.gRacCountDown == 3 ) {		// 57分
						if (!(lGateDelateCount < 8000) ) {		// 倒數執行 8秒
							SoundF.SoundPlay(1, AudDing, 1, false) ;				// 警鈴					
							RunV.gRacCountDown = 2 ;
						}
					}
					else if (RunV.gRacCountDown == 4 ) {		// 56分
						if (!(lGateDelateCount < 7000) ) {		// 倒數執行 7秒
							SoundF.SoundPlay(1, AudDing, 1, false) ;				// 警鈴					
							RunV.gRacCountDown = 3 ;
						}
					}
					else if (RunV.gRacCountDown == 5 ) {		// 55分
						if (!(lGateDelateCount < 6000) ) {		// 倒數執行 6秒
							SoundF.SoundPlay(1, AudDing, 1, false) ;				// 警鈴					
							RunV.gRacCountDown = 4 ;
						}
					}
					else if (RunV.gRacCountDown == 0 ) {		// 11分
						if (!(lGateDelateCount < 5000) ) {		// 倒數執行 5秒
							SoundF.SoundPlay(1, AudDing, 1, false) ;				// 警鈴					
							RunV.gRacCountDown = 5 ;
						}
					}
				}
				else {			// 看別家的馬
					// Without the user's horse there are no dings; the gate sounds play and status
					// becomes 7 once 3000 has accumulated.
					if (!(lGateDelateCount < 3000) ) {		// 是的, 超過三秒
						if (PubF.gDisplayLevel == 1) SoundF.SoundPlay(2, AudRacingStart, 0.5F, false) ;				// 群眾
						SoundF.SoundPlay(0, AudStandOpen, 1, false) ;				// 開柵聲
						RunV.gRacStatus = 7;									// 開柵中
					}
				}
			}
			else if (RunV.gRacStatus == 7 ) {		// 開柵中load
				
				
				lRunCountDownFlag = (int)(lRunCountDownFlag + RunV.gTimeElapsed);
				if ( lRunCountDownFlag >= 500) // load ok
				{
					lGateDelateOK = true;
					gGateObject.GetComponent<Animation>().Stop();
					gGateObject.GetComponent<Animation>().Play("OpenGate");
					
					// Only on devices reporting a gyroscope, the current gravity x is stored in
					// lGryoCenter at the moment the gate opens.
					if (SystemInfo.supportsGyroscope == true) lGryoCenter = Input.gyro.gravity.x;
					RunV.gRacStatus = 8;
				}
			} else if (RunV.gRacStatus == 8)	{
				if (!RunV.gGateOpen) {		// HTC ONE bug
					RunV.gGateOpen = true;
				}
				lGetOnlineValue = false;
				// When lLast400 is set and the leader (gRacRunSortHor[1]) is between 0 and
				// gRacLastDistance[4], the loop runs simulation steps back to back in one call
				// until the leader passes that distance. The loop ends only through
				// StartCalRunning, CalRacTime or SortHorse advancing the leader.
				if ( lLast400 == true && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > 0 && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[5-1] )
				{
					while ( RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[5-1] )	// 最後1百碼若未完全計算記錄才進行比賽計算
					{
						StartCalRunning();
						lGetOnlineValue  = true;
						RunF.CalRacTime(0);
						RunF.SortHorse();
					}
				}
				else {
					lRunInterval += RunV.gTimeElapsed;
					// At most one 45-step runs per call and the surplus carries over; e.g. 100
					// accumulated runs one step and leaves 55 for the next call.
					if (!(lRunInterval < 45) ) {
						lRunInterval -= 45 ;
						
			 			// The replay string is stored only once the leader is past
			 			// gRacLastDistance[2].
			 			if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] <= RunV.gRacLastDistance[3-1]) ) {
							RunF.StoreReplayStr();
						}
						StartCalRunning();
						
						lGetOnlineValue = true;
						RunF.CalRacTime(0);										// 所有用戶的馬時間
						RunF.SortHorse();										// 所有用戶馬的名次
					}
				}
			} else if (RunV.gRacStatus == 9)	{
				// Sound is stopped before results are settled, and the replay is prepared after
				// them.
				SoundF.StopAllSound() ;											// 停止聲音
				RacingResult_Start() ;										// 結算比賽
				ReadyReplay();													// 再播放一次
			}
		} else if ( RunV.gRacMode == 2)	{
			if ( RunV.gRacStatus ==  8 )	{
				lRunInterval += RunV.gTimeElapsed;
				// lRunReplyInterval becomes 45 only after the first replay step, so the first step
				// waits whatever value it held before.
				if ( !(lRunInterval < lRunReplyInterval) )	{
					lRunInterval -= lRunReplyInterval ;
					getReplayRunningValue();
					lRunReplyInterval = 45;								// 48the,50圈為4秒
					RunF.SortHorse();										// 所有用戶馬的名次
					
				}
			}
		}
		
	}
	
}
