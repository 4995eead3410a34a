/*
 * Sets up the stable horse, the racing horses, their shadows and jockeys, and builds their
 * textures by layering textures onto each other. Prepare_StableHorse must run first: it fills the
 * animation-name tables, clones the racing models and allocates the scratch and result textures
 * that Prepare_HorseTexture and Prepare_JockeyTexture write into. Prepare_UserShirtTexture renders
 * the user's silks into jockey slot 0 whenever gUserPrepareShirt is raised. ChangeCurHORNo
 * switches the selected horse, and ChangePaidTrainButton derives the paid-training button state
 * from that horse's stats.
 */
using UnityEngine;

public partial class HorseInfoF : MonoBehaviour
{
	/// <summary>
	/// Finds the scene objects, hides two of them and fills the stable animation names (indices 0
	/// to 40) and action strings. It clones horse, shadow and jockey 0 until lRunHorse is full,
	/// gives each renderer its shaders and textures, and starts every racer on the same one-shot
	/// clip. It ends by allocating the shirt layer textures, which Prepare_JockeyTexture needs.
	/// </summary>
	public virtual void Prepare_StableHorse()
	{
		int li;
		lStable = GameObject.Find("StableHorseBody");
		lStableRenderer1 =GameObject.Find("Horse02");
		lStableRenderer1.SetActive(false);		
		lStableRenderer2 = GameObject.Find("Cylinder01");
		lStableRenderer2.SetActive(false);		
		// 戰馬在馬廠動作
		lHorseAnimation[0]="idleA01" ;
		lHorseAnimation[1]="idleA02" ;
		lHorseAnimation[2]="idleA03" ;
		lHorseAnimation[3]="idleA04" ;
		lHorseAnimation[4]="idleA05" ;
		lHorseAnimation[5]="idleA06" ;
		lHorseAnimation[6]="tire_idle" ;
		lHorseAnimation[7]="tire_clubup" ;
		lHorseAnimation[8]="idleA_to_B" ;
		lHorseAnimation[9]="idleB_to_eat_ground" ;
		lHorseAnimation[10]="idle_eatting_ground" ;
		lHorseAnimation[11]="eatting_round_walk" ;
		lHorseAnimation[12]="eatting_ground_to_idleB" ;
		lHorseAnimation[13]="idleB_to_A" ;
		lHorseAnimation[14]="idleA_to_LookLa" ;
		lHorseAnimation[15]="looking_La_idle" ;
		lHorseAnimation[16]="lookLa_to_idleA" ;
		lHorseAnimation[17]="idleA_to_lookRa" ;
		lHorseAnimation[18]="looking_Ra_idle" ;
		lHorseAnimation[19]="lookRa_to_idleA" ;
		lHorseAnimation[20]="goto_eat_food" ;
		lHorseAnimation[21]="eatting_food01" ;
		lHorseAnimation[22]="eatting_food02" ;
		lHorseAnimation[23]="eatting_food03" ;
		lHorseAnimation[24]="goto_idleA" ;
		lHorseAnimation[25]="idleB" ;
		lHorseAnimation[26]="idleB_to_look_Lb" ;
		lHorseAnimation[27]="looking_Lb_idle" ;
		lHorseAnimation[28]="look_Lb_to_idleB" ;
		lHorseAnimation[29]="idleB_go_look_Rb" ;
		lHorseAnimation[30]="looking_Rb_idle" ;
		lHorseAnimation[31]="look_Rb_to_idleB" ;
		lHorseAnimation[32]="walkA"	;
		lHorseAnimation[33]="walkA_L"	;
		lHorseAnimation[34]="walkA_R"	;	
		lHorseAnimation[35]="walkB"	;
		lHorseAnimation[36]="walkB_L"	;
		lHorseAnimation[37]="walkB_R"	;
		lHorseAnimation[38]="walkC"	;
		lHorseAnimation[39]="walkC_L"	;
		lHorseAnimation[40]="walkC_R"	;
		lHorseAction[0]	="00"	;
		lHorseAction[1]	="01"	;
		lHorseAction[2]	="02"	;
		lHorseAction[3]	="03"	;
		lHorseAction[4]	="04"	;
		lHorseAction[5]	="05"	;
		lHorseAction[6]	="1416"	;
		lHorseAction[7]	="1719"	;
		lHorseAction[8]	="20"	;
		lHorseAction[9]	="21"	;
		lHorseAction[10]="22"	;
		lHorseAction[11]="23"	;
		lHorseAction[12]="24"	;
		lHorseAction[13]="25"	;
		lHorseAction[14]="293031"	;
		lHorseAction[15]="262728"	;
		lHorseAction[16]="1320"	;
		lHorseAction[17]="2408"	;
		lHorseAction[18]="06"	;
		lHorseAction[19]="071320"	;
		lHorseAction[20]="2408"	;

		// Every stable clip named in lHorseAnimation is set to loop, so each name must match a
		// clip on the StableHorseBody Animation component.
		for(li=0;li<lHorseAnimation.Length;li++) lStable.GetComponent<Animation>()[lHorseAnimation[li]].wrapMode=WrapMode.Loop;

		// Index 0 of both run tables is left unset, and the loops below only use index 8.
		lRunHorseAction[1]="HRRunSp01";
		lRunHorseAction[2]="HRAddSp02";
		lRunHorseAction[3]="HRStopSp00";
		lRunHorseAction[4]="HRTurnLASp01";
		lRunHorseAction[5]="HRTurnLBSp01";
		lRunHorseAction[6]="HRTurnRASp01";
		lRunHorseAction[7]="HRTurnRBSp01";
		lRunHorseAction[8]="HRBigAddSp03";
		lRunHorseAction[9]="HRStandA";
		lRunHorseAction[10]="HRStandB";
		lRunHorseAction[11]="HRStandE";

		lRunJockeyAction[1]="RdRunSp01";
		lRunJockeyAction[2]="RdAddSp02";
		lRunJockeyAction[3]="RdStopSp00";
		lRunJockeyAction[4]="RdTurnLASp01";
		lRunJockeyAction[5]="RdTurnLBSp01";
		lRunJockeyAction[6]="RdTurnRASp01";
		lRunJockeyAction[7]="RdTurnRBSp01";
		lRunJockeyAction[8]="RdBigAddSp03";
		lRunJockeyAction[9]="RdLFGASp03";
		lRunJockeyAction[10]="RdLFGBSp03";
		lRunJockeyAction[11]="RdRFGASp03";
		lRunJockeyAction[12]="RdRFGBSp03";
		lRunJockeyAction[13]="RdStandA";
		lRunJockeyAction[14]="RdStandB";
		lRunJockeyAction[15]="RdStandC";
		lRunJockeyAction[16]="RdStandD";
		lRunJockeyAction[17]="RdStandE";

		// Each model's rotation is reset and then turned 90 degrees about Y, so all racers start
		// at (0,0,-30) facing the same way.
		lRunHorse[0]=GameObject.Find("Horse_Model");
		lRunHorse[0].transform.position=new Vector3(0,0,-30);
		lRunHorse[0].transform.rotation=Quaternion.identity;
		Vector3 lVector=lRunHorse[0].transform.eulerAngles;
		lVector.y+=90;
		lRunHorse[0].transform.eulerAngles =lVector;
		// Renaming the originals with a 0 suffix means their clones can be renamed by index to
		// give Horse_Model0..n, HorseShadow0..n and Ridder_Model0..n.
		lRunHorse[0].name="Horse_Model0";
		lRunShadow[0] = GameObject.Find("HorseShadow");
		lRunShadow[0].transform.localScale=new Vector3(0.13f, 1, 0.6f);
		lRunShadow[0].name="HorseShadow0";
		Vector3 lVector1=lRunShadow[0].transform.eulerAngles;
		lVector1.y+=90;
		lRunShadow[0].transform.eulerAngles =lVector1;
		lRunJockey[0]=GameObject.Find("Ridder_Model_LowPoly");
		lRunJockey[0].transform.position=new Vector3(0,0,-30);
		lRunJockey[0].transform.rotation=Quaternion.identity;
		Vector3 lVector2=lRunJockey[0].transform.eulerAngles;
		lVector2.y+=90;
		lRunJockey[0].transform.eulerAngles =lVector2;
		lRunJockey[0].name="Ridder_Model0";

		for(li=1;li<lRunHorse.Length;li++)
		{
			lRunHorse[li]= Instantiate(lRunHorse[0], lRunHorse[0].transform.position, Quaternion.identity) as GameObject;
			lRunHorse[li].transform.position=new Vector3(0,0,-30);
			lRunHorse[li].transform.rotation=Quaternion.identity;
			Vector3 lVector3=lRunHorse[li].transform.eulerAngles;
			lVector3.y+=90;
			lRunHorse[li].transform.eulerAngles =lVector3;
			lRunHorse[li].name="Horse_Model"+li;
			lRunShadow[li]= Instantiate(lRunShadow[0], lRunShadow[0].transform.position, Quaternion.identity) as GameObject;
			lRunShadow[li].name="HorseShadow"+li;
			lRunShadow[li].transform.localScale=new Vector3(0.13f, 1, 0.6f);
			// Reading materials on shadow 1 gives it its own material instances, and each clone's
			// shared materials are pointed at that array.
			lRunShadow[li].GetComponent<Renderer>().sharedMaterials=lRunShadow[1].GetComponent<Renderer>().materials;
			Vector3 lVector4=lRunShadow[li].transform.eulerAngles;
			lVector4.y+=90;
			lRunShadow[li].transform.eulerAngles =lVector4;
			lRunJockey[li]= Instantiate(lRunJockey[0], lRunJockey[0].transform.position, Quaternion.identity) as GameObject;
			lRunJockey[li].transform.position=new Vector3(0,0,-30);
			Vector3 lVector5=lRunJockey[li].transform.eulerAngles;
			lVector5.y+=90;
			lRunJockey[li].transform.eulerAngles =lVector5;
			lRunJockey[li].name="Ridder_Model"+li;
		}


		for(li=0;li<lRunHorse.Length;li++)
		{
			// Find returns an object still named "Horse", and renaming it at once means the next
			// pass's Find returns a different, not yet renamed child. So there must be exactly as
			// many "Horse" children as racers. The Ridder_LowPoly loop below relies on the same
			// rule.
			lRunHorseRenderer[li] = GameObject.Find("Horse");
			lRunHorseRenderer[li].name="Horse"+li;
			// Slot 0 holds the body texture and slot 1 the hair layer, which Prepare_HorseTexture
			// later fills through materials[1].
			lRunHorseRenderer[li].GetComponent<Renderer>().materials[0].shader = Shader.Find("Unlit/Texture");
			lRunHorseRenderer[li].GetComponent<Renderer>().materials[1].shader = Shader.Find("Unlit/Transparent");

			if(li!=0)
			{
				lRunHorseRenderer[li].GetComponent<Renderer>().sharedMaterials=lRunHorseRenderer[0].GetComponent<Renderer>().materials;
				// Clones take horse 0's materials, then get their own body texture. Passing 0 for
				// both indices makes Prepare_HorseTexture fall back to body li and that body's
				// hair. Horse 0 itself is not textured here.
				Prepare_HorseTexture(li,0,0);
			}

			lRunShadow[li].GetComponent<Renderer>().material.mainTexture = TexHorse_Shadow;
		}
		for(li=0;li<lRunHorse.Length;li++)
		{
			lRunJockeyRenderer1[li] = GameObject.Find("Ridder_LowPoly");
			lRunJockeyRenderer1[li].name="Ridder"+li;
			lRunJockeyRenderer1[li].GetComponent<Renderer>().material.shader = Shader.Find("Unlit/Texture");
			if(li!=0)		lRunJockeyRenderer1[li].GetComponent<Renderer>().sharedMaterial=lRunHorseRenderer[0].GetComponent<Renderer>().material;
			// Every jockey starts with the Textrainer texture; user silks replace jockey 0's later
			// through Prepare_UserShirtTexture.
			lRunJockeyRenderer1[li].GetComponent<Renderer>().material.mainTexture = Textrainer;
		}
		float lAnimSpeed=0;
		for(li=0;li<lRunHorse.Length;li++)
		{
			lRunHorse[li].GetComponent<Animation>()[lRunHorseAction[8]].wrapMode =WrapMode.Once;
			lRunJockey[li].GetComponent<Animation>()[lRunJockeyAction[8]].wrapMode =WrapMode.Once;
			lRunHorse[li].GetComponent<Animation>().CrossFade(lRunHorseAction[8],0.02f);
			lRunJockey[li].GetComponent<Animation>().CrossFade(lRunJockeyAction[8],0.02f);
			// One speed value is computed per racer and applied to both horse and jockey, so the
			// rider's clip keeps pace with its horse.
			lAnimSpeed=1.1f+PubF.Int(PubF.Rnd()*5)/100;
			lRunHorse[li].GetComponent<Animation>()[lRunHorseAction[8]].speed=lAnimSpeed;
			lRunJockey[li].GetComponent<Animation>()[lRunJockeyAction[8]].speed=lAnimSpeed;
			lRunHorse[li].GetComponent<Animation>().SyncLayer(0);
			lRunJockey[li].GetComponent<Animation>().SyncLayer(0);
		}		
		// The layer sizes follow from the 128x128 background: cap 64x128, body 128x64, sleeve
		// 64x64. The Temp textures match their layers so CopyTex can reuse them on every call.
		TexShirtBG = new Texture2D(128, 128, TextureFormat.ARGB32,false);
		TexCap0 = new Texture2D(TexShirtBG.width/2, TexShirtBG.height,TextureFormat.ARGB32,false);
		TexBody0 = new Texture2D(TexShirtBG.width, TexShirtBG.height/2 ,TextureFormat.ARGB32,false);
		TexSleeve0 = new Texture2D(TexShirtBG.width/2, TexShirtBG.height/2,TextureFormat.ARGB32,false);
		TexTempCap = new Texture2D(TexShirtBG.width/2, TexShirtBG.height,TextureFormat.ARGB32,false);
		TexTempBody = new Texture2D(TexShirtBG.width, TexShirtBG.height/2 ,TextureFormat.ARGB32,false);
		TexTempSleeve = new Texture2D(TexShirtBG.width/2, TexShirtBG.height/2,TextureFormat.ARGB32,false);
		for(li=0;li<TexJockey.Length;li++) TexJockey[li] = new Texture2D(TexShirtBG.width,TexShirtBG.height, TextureFormat.RGB24,false);			
	}
	
	public virtual void Prepare_UserShirtTexture()
	{
		// The flag makes this a one-shot request: it is cleared after the silks are built, so
		// later calls do nothing until it is raised again.
		if(gUserPrepareShirt)
		{
			Prepare_JockeyTexture (0,gUserCapStyle,gUserCapColour0,gUserCapColour1,gUserCapColour2,gUserBodyStyle,gUserBodyColour0,gUserBodyColour1,gUserBodyColour2,gUserSleeveStyle,gUserSleeveColour0,gUserSleeveColour1,gUserSleeveColour2);
			lRunJockeyRenderer1[0].GetComponent<Renderer>().material.mainTexture=TexJockey[0];
			gUserPrepareShirt=false;
		}
	}
	
	/// <summary>
	/// Builds horse lNo's texture from body lHR and hair lHair. A body index that is zero or out of
	/// range is replaced by lNo, and a bad hair index by the hair tied to that body through
	/// RunF.getHorseHair.
	/// </summary>
	public virtual void Prepare_HorseTexture(int lNo, int lHR, int lHair)
	{
		if(lHR <=0 || lHR >= TexHorseBody.Length ) lHR=lNo;
		if (lHair <=0 || lHair >= TexHorseHair.Length ) lHair=RunF.getHorseHair(lHR);
		TexHorse[lNo] = new Texture2D(TexHorseBody[lHR].width,TexHorseBody[lHR].height, TextureFormat.RGB24,false);		
		TexHorse[lNo]	= PubF.CopyTex(	TexHorse[lNo],TexHorseBody[lHR]); // tex 1; 		
		// The cloth and the horse's number cloth go at offset (0, height/2); for a 256-pixel-high
		// body that is y = 128. The number cloth is indexed by lNo, not by body, so it follows the
		// racer slot.
		TexHorse[lNo]	= PubF.CombineTex(	TexHorse[lNo],TexHorseCloth,0,TexHorseBody[lHR].height/2);
		TexHorse[lNo]	= PubF.CombineTex(	TexHorse[lNo],TexHorseClothNo[lNo],0,TexHorseBody[lHR].height/2);	
		// One TexHorseObj overlay is picked at random for each build; the +1 shifts the pick past
		// index 0.
		TexHorse[lNo]	= PubF.CombineTex(	TexHorse[lNo],TexHorseObj[(int)(PubF.Int(PubF.Rnd()*9)+1)],0,0);
		lRunHorseRenderer[lNo].GetComponent<Renderer>().material.mainTexture = TexHorse[lNo];
		lRunHorseRenderer[lNo].GetComponent<Renderer>().materials[1].SetTexture("_MainTex",TexHorseHair[lHair]);
	}
	
	/// <summary>
	/// Each part (cap, body, sleeve) starts from its base resource tinted with colour 0. Then
	/// "&lt;Part&gt;&lt;style&gt;-1" tinted with colour 1 and "&lt;Part&gt;&lt;style&gt;-2" tinted
	/// with colour 2 are laid over it. For example, cap style 3 loads "Cap3-1" and "Cap3-2", and a
	/// style with no such resources keeps only the tinted base. The shared layer textures are
	/// overwritten on every call, so the result lives only in TexJockey[lNo].
	/// </summary>
	public virtual void Prepare_JockeyTexture(int lNo, int lCapStyle, int lCapColour0,int lCapColour1,int lCapColour2, int lBodyStyle, int lBodyColour0,int lBodyColour1,int lBodyColour2, int lSleeveStyle,int lSleeveColour0,int lSleeveColour1,int lSleeveColour2)
	{
		PubF.CopyTex(TexShirtBG,  (Texture2D) Resources.Load( "Rd_Layer0"));
		PubF.CopyTex(TexCap0,  (Texture2D) Resources.Load( "Cap0"));
		TexCap0=PubF.TexAddcolor(TexCap0,ComHorseF.getJockeyColor(lCapColour0));
		Texture2D tTex=null;
		tTex=(Texture2D) Resources.Load(  "Cap"+ lCapStyle +"-1");
		// Resources.Load returns null when no asset has that name, so a missing style layer is
		// skipped.
		if(tTex!=null)
		{
			PubF.CopyTex(TexTempCap,  tTex);
			TexTempCap=PubF.TexAddcolor(TexTempCap,ComHorseF.getJockeyColor(lCapColour1));
			PubF.CombineTex(TexCap0,TexTempCap,0,0);
		}
		tTex=null;
		tTex=(Texture2D) Resources.Load("Cap"+ lCapStyle +"-2");
		if(tTex!=null)
		{
			PubF.CopyTex(TexTempCap,  tTex);
			TexTempCap=PubF.TexAddcolor(TexTempCap,ComHorseF.getJockeyColor(lCapColour2));
			PubF.CombineTex(TexCap0,TexTempCap,0,0);
		}
		
		PubF.CopyTex(TexBody0,  (Texture2D) Resources.Load("Body0"));
		TexBody0=PubF.TexAddcolor(TexBody0,ComHorseF.getJockeyColor(lBodyColour0));
		tTex=null;
		tTex=(Texture2D) Resources.Load("Body"+ lBodyStyle +"-1");
		if(tTex!=null)
		{
			PubF.CopyTex(TexTempBody,  tTex);
			TexTempBody=PubF.TexAddcolor(TexTempBody,ComHorseF.getJockeyColor(lBodyColour1));
			PubF.CombineTex(TexBody0,TexTempBody,0,0);
		}
		tTex=null;
		tTex=(Texture2D) Resources.Load("Body"+ lBodyStyle +"-2");
		if(tTex!=null)
		{
			PubF.CopyTex(TexTempBody,  tTex);
			TexTempBody=PubF.TexAddcolor(TexTempBody,ComHorseF.getJockeyColor(lBodyColour2));
			PubF.CombineTex(TexBody0,TexTempBody,0,0);
		}
		
		PubF.CopyTex(TexSleeve0,  (Texture2D) Resources.Load("Sleeve0"));
		TexSleeve0=PubF.TexAddcolor(TexSleeve0,ComHorseF.getJockeyColor(lSleeveColour0));
		tTex=null;
		tTex=(Texture2D) Resources.Load("Sleeve"+ lSleeveStyle +"-1");
		if(tTex!=null)
		{
			PubF.CopyTex(TexTempSleeve,  tTex);
			TexTempSleeve=PubF.TexAddcolor(TexTempSleeve,ComHorseF.getJockeyColor(lSleeveColour1));
			PubF.CombineTex(TexSleeve0,TexTempSleeve,0,0);
		}
		tTex=null;
		tTex=(Texture2D) Resources.Load("Sleeve"+ lSleeveStyle +"-2");
		if(tTex!=null)
		{
			PubF.CopyTex(TexTempSleeve,  tTex);
			TexTempSleeve=PubF.TexAddcolor(TexTempSleeve,ComHorseF.getJockeyColor(lSleeveColour2));
			PubF.CombineTex(TexSleeve0,TexTempSleeve,0,0);
		}
		// Final layout on the 128x128 background: cap at (0,0), body at (0,64) and sleeve at
		// (36,0).
		TexJockey[lNo]=	PubF.CopyTex(	TexJockey[lNo],TexShirtBG		);	//  tex 1
		TexJockey[lNo]	=PubF.CombineTex(	TexJockey[lNo] , TexCap0 , 0,0);
		TexJockey[lNo]	=PubF.CombineTex(	TexJockey[lNo] , TexBody0 , 0 , TexShirtBG.height/2 );
		TexJockey[lNo]	=PubF.CombineTex(	TexJockey[lNo] , TexSleeve0,36 ,0	);
		
	}

	public static void ChangeCurHORNo(int lHORNo)
	{
		// Calling with the current number does nothing, so the refreshes below only run on a real
		// change of horse.
		if(gCurHORNo!=lHORNo) // 更換場上馬
		{
			gCurHORNo=lHORNo;
			gHorseAnimationStop=true;
			getTrainerMsg();
			getWinCupList();
			// 圖示上放置光環
			gHorseChamp=CheckHorseChamp(gCurHORNo);
			ChangePaidTrainButton();
		}
	}


	public static void ChangePaidTrainButton()
	{
		// Later rules override earlier ones, so the precedence is 3, then 2, then 1, then 0.
		gPaidTrainButton=0;
		// 加速已經可以開
		if(gHORMaxSpeed[gCurHORNo]<gHORBMaxSpeed[gCurHORNo] || gHORTopPower[gCurHORNo]<gHORBTopPower[gCurHORNo] || gHORStarting[gCurHORNo] <80 || gHORTurnRound[gCurHORNo] <80 || gHORControl[gCurHORNo] <80)
		{
			// State 1 applies while any stat is below its target: speed or power below its B
			// value, or starting, turning or control below 80.
			gPaidTrainButton = 1;
		}
		// 5週歲放入可以送去外地賽馬站				
		if(gHORBuyExtendReady[gCurHORNo]==0 && RunF.CheckHorseStatus(gHORAgeRace[gCurHORNo],gHORPeriod[gCurHORNo],gHORAge[gCurHORNo]) ==3) gPaidTrainButton = 2;
		// 可以送去輪迴的馬
		if(gHORBuyFireReady[gCurHORNo]==1 && gHORBuyFireOK[gCurHORNo]==string.Empty) 
		{
			// State 3 needs every stat exactly at its target, so it never occurs together with the
			// conditions that give state 1.
			if(gHORAllowTrain[gCurHORNo]>0 && gHORMaxSpeed[gCurHORNo]==gHORBMaxSpeed[gCurHORNo] && gHORTopPower[gCurHORNo]==gHORBTopPower[gCurHORNo] && gHORStarting[gCurHORNo] ==80 && gHORTurnRound[gCurHORNo] ==80 && gHORControl[gCurHORNo] ==80) 
			{	gPaidTrainButton = 3;}
		}
	}
}
