/*
 * Builds the racing horses and jockeys for a race and trims the scenery to match the display
 * level. Prepare_HorseJockey finds the single horse, shadow and jockey models in the scene, clones
 * them for indices 2 to RunV.gNoofRacingHorse, and registers their animation clip names. It then
 * builds each horse's and jockey's texture through Prepare_HorseTexture and Prepare_JockeyTexture,
 * which share scratch fields such as lHorseBody and lTexCap0. Prepare_HorseJockey allocates those
 * scratch textures before it calls them. Prepare_BlackBoard and Prepare_Tree either destroy
 * scenery when PubF.gDisplayLevel is 0, or point copies at one source object's material through
 * SharedMaterialSameName.
 */
using System;
using UnityEngine;

public partial class MainF : MonoBehaviour
{
	/// <summary>
	/// Has an empty body, so calling it does nothing.
	/// </summary>
	public virtual void iPhoneVersionAdjectView()
	{
	}

	public virtual void Prepare_HorseJockey()
	{
		// Loop counter over horse indices, which run from 1 to gNoofRacingHorse; index 0 of every
		// array is left unused.
		int a;
		int b;
		// Horse 1 is the model already placed in the scene. It is moved to (0,0,-30) and turned 90
		// degrees about Y, and the later clones get the same pose.
		gRunHorse[1] = GameObject.Find("Horse_Model");
		gRunHorse[1].transform.position = new Vector3(0f, 0f, -30f);
		gRunHorse[1].transform.rotation = Quaternion.identity;
		Vector3 eulerAngles = gRunHorse[1].transform.eulerAngles;
		eulerAngles.y += 90f;
		gRunHorse[1].transform.eulerAngles = eulerAngles;
		// Renaming the scene model means a later Find("Horse_Model") will no longer return it.
		gRunHorse[1].name = "Horse_Model1";
		ObjHorseShadow[1] = GameObject.Find("HorseShadow");
		ObjHorseShadow[1].transform.localScale = new Vector3(0.13f, 1f, 0.6f);
		ObjHorseShadow[1].name = "HorseShadow1";
		gRunJockey[1] = GameObject.Find("Ridder_Model_LowPoly");
		gRunJockey[1].transform.position = new Vector3(0f, 0f, -30f);
		gRunJockey[1].transform.rotation = Quaternion.identity;
		Vector3 eulerAngles2 = gRunJockey[1].transform.eulerAngles;
		eulerAngles2.y += 90f;
		gRunJockey[1].transform.eulerAngles = eulerAngles2;
		gRunJockey[1].name = "Ridder_Model1";
		// Clones horse, shadow and jockey from index 1. If gNoofRacingHorse is below 2, this loop
		// does not run and only the scene models are used.
		a = 2;
		while (a <= RunV.gNoofRacingHorse)
		{
			// Rotation is reset after cloning, so the yaw below always ends at 90 degrees rather
			// than adding to horse 1's turn.
			gRunHorse[a] = (GameObject)UnityEngine.Object.Instantiate(gRunHorse[1], gRunHorse[1].transform.position, Quaternion.identity);
			gRunHorse[a].transform.position = new Vector3(0f, 0f, -30f);
			gRunHorse[a].transform.rotation = Quaternion.identity;
			Vector3 eulerAngles3 = gRunHorse[a].transform.eulerAngles;
			eulerAngles3.y += 90f;
			gRunHorse[a].transform.eulerAngles = eulerAngles3;
			gRunHorse[a].name = "Horse_Model" + a.ToString();
			ObjHorseShadow[a] = (GameObject)UnityEngine.Object.Instantiate(ObjHorseShadow[1], ObjHorseShadow[1].transform.position, Quaternion.identity);
			ObjHorseShadow[a].name = "HorseShadow" + a.ToString();
			ObjHorseShadow[a].transform.localScale = new Vector3(0.13f, 1f, 0.6f);
			// Reading .materials on shadow 1 gives that renderer its own material instances, and
			// every clone then shares that same set.
			ObjHorseShadow[a].GetComponent<Renderer>().sharedMaterials = ObjHorseShadow[1].GetComponent<Renderer>().materials;
			// Instantiate is given identity, so the jockey clone also ends at a 90-degree yaw even
			// though its rotation is not reset.
			gRunJockey[a] = (GameObject)UnityEngine.Object.Instantiate(gRunJockey[1], gRunJockey[1].transform.position, Quaternion.identity);
			gRunJockey[a].transform.position = new Vector3(0f, 0f, -30f);
			Vector3 eulerAngles4 = gRunJockey[a].transform.eulerAngles;
			eulerAngles4.y += 90f;
			gRunJockey[a].transform.eulerAngles = eulerAngles4;
			gRunJockey[a].name = "Ridder_Model" + a.ToString();
			a++;
		}
		// Clip-name tables are 1-based: 11 horse clips and 17 jockey clips. The loops below use
		// these counts directly, so adding a clip means changing the loop bound too.
		RunV.gRunHorseAction[1] = "HRRunSp01";
		RunV.gRunHorseAction[2] = "HRAddSp02";
		RunV.gRunHorseAction[3] = "HRStopSp00";
		RunV.gRunHorseAction[4] = "HRTurnLASp01";
		RunV.gRunHorseAction[5] = "HRTurnLBSp01";
		RunV.gRunHorseAction[6] = "HRTurnRASp01";
		RunV.gRunHorseAction[7] = "HRTurnRBSp01";
		RunV.gRunHorseAction[8] = "HRBigAddSp03";
		RunV.gRunHorseAction[9] = "HRStandA";
		RunV.gRunHorseAction[10] = "HRStandB";
		RunV.gRunHorseAction[11] = "HRStandE";
		RunV.gRunJockeyAction[1] = "RdRunSp01";
		RunV.gRunJockeyAction[2] = "RdAddSp02";
		RunV.gRunJockeyAction[3] = "RdStopSp00";
		RunV.gRunJockeyAction[4] = "RdTurnLASp01";
		RunV.gRunJockeyAction[5] = "RdTurnLBSp01";
		RunV.gRunJockeyAction[6] = "RdTurnRASp01";
		RunV.gRunJockeyAction[7] = "RdTurnRBSp01";
		RunV.gRunJockeyAction[8] = "RdBigAddSp03";
		RunV.gRunJockeyAction[9] = "RdLFGASp03";
		RunV.gRunJockeyAction[10] = "RdLFGBSp03";
		RunV.gRunJockeyAction[11] = "RdRFGASp03";
		RunV.gRunJockeyAction[12] = "RdRFGBSp03";
		RunV.gRunJockeyAction[13] = "RdStandA";
		RunV.gRunJockeyAction[14] = "RdStandB";
		RunV.gRunJockeyAction[15] = "RdStandC";
		RunV.gRunJockeyAction[16] = "RdStandD";
		RunV.gRunJockeyAction[17] = "RdStandE";
		a = 1;
		while (a <= RunV.gNoofRacingHorse)
		{
			b = 1;
			while (b <= 11)
			{
				// The Animation indexer yields no state for a missing clip name, so every name in
				// the table must exist on the model. WrapMode.Once plays the clip one time and
				// stops.
				gRunHorse[a].GetComponent<Animation>()[RunV.gRunHorseAction[b]].wrapMode = WrapMode.Once;
				b++;
			}
			b = 1;
			while (b <= 17)
			{
				gRunJockey[a].GetComponent<Animation>()[RunV.gRunJockeyAction[b]].wrapMode = WrapMode.Once;
				b++;
			}
			// Keeps all layer-0 animations on each model in step with one another.
			gRunHorse[a].GetComponent<Animation>().SyncLayer(0);
			gRunJockey[a].GetComponent<Animation>().SyncLayer(0);
			a++;
		}
		a = 1;
		while (a <= RunV.gNoofRacingHorse)
		{
			// 128x128 RGB24 target without mipmaps, filled later by Prepare_HorseTexture.
			TexHorse[a] = new Texture2D(128, 128, TextureFormat.RGB24, false);
			a++;
		}
		a = 1;
		while (a <= RunV.gNoofRacingHorse)
		{
			// Each pass finds the next object still named "Horse" and renames it to Horse1, Horse2
			// and so on. This is what makes Find return a different mesh on every pass.
			gRunHorseRenderer[a] = GameObject.Find("Horse");
			gRunHorseRenderer[a].name = "Horse" + a.ToString();
			// Material 0 is the body and material 1 the hair, which needs transparency.
			gRunHorseRenderer[a].GetComponent<Renderer>().materials[0].shader = Shader.Find("Unlit/Texture");
			gRunHorseRenderer[a].GetComponent<Renderer>().materials[1].shader = Shader.Find("Unlit/Transparent");
			Prepare_HorseTexture(a);
			if (a != 1)
			{
				// Horses after the first take horse 1's material set. Their own textures are
				// assigned only after this swap, so the replacement does not overwrite them.
				gRunHorseRenderer[a].GetComponent<Renderer>().sharedMaterials = gRunHorseRenderer[1].GetComponent<Renderer>().materials;
			}
			gRunHorseRenderer[a].GetComponent<Renderer>().material.mainTexture = TexHorse[a];
			gRunHorseRenderer[a].GetComponent<Renderer>().materials[1].SetTexture("_MainTex", TexHorseHair[a]);
			// TexHorse_Shadow is loaded by Prepare_HorseTexture, which has already run for this
			// index.
			ObjHorseShadow[a].GetComponent<Renderer>().material.mainTexture = TexHorse_Shadow;
			a++;
		}
		// Scratch layers for the jockey shirt. The shirt is 128x128, the cap 64x128 (half width),
		// the body 128x64 (half height) and the sleeve 64x64. Each Temp texture matches its
		// layer's size so it can be tinted and stamped onto that layer.
		lTexShirtBG = new Texture2D(128, 128, TextureFormat.RGBA32, false);
		lTexCap0 = new Texture2D(lTexShirtBG.width / 2, lTexShirtBG.height, TextureFormat.RGBA32, false);
		lTexBody0 = new Texture2D(lTexShirtBG.width, lTexShirtBG.height / 2, TextureFormat.RGBA32, false);
		lTexSleeve0 = new Texture2D(lTexShirtBG.width / 2, lTexShirtBG.height / 2, TextureFormat.RGBA32, false);
		lTexTempCap = new Texture2D(lTexShirtBG.width / 2, lTexShirtBG.height, TextureFormat.RGBA32, false);
		lTexTempBody = new Texture2D(lTexShirtBG.width, lTexShirtBG.height / 2, TextureFormat.RGBA32, false);
		lTexTempSleeve = new Texture2D(lTexShirtBG.width / 2, lTexShirtBG.height / 2, TextureFormat.RGBA32, false);
		a = 1;
		while (a <= RunV.gNoofRacingHorse)
		{
			TexJockey[a] = new Texture2D(lTexShirtBG.width, lTexShirtBG.height, TextureFormat.RGB24, false);
			a++;
		}
		a = 1;
		while (a <= RunV.gNoofRacingHorse)
		{
			// Uses the same find-then-rename step as the horse mesh, so each pass picks up a fresh
			// "Ridder_LowPoly".
			gRunJockeyRenderer[a] = GameObject.Find("Ridder_LowPoly");
			gRunJockeyRenderer[a].name = "Ridder" + a.ToString();
			gRunJockeyRenderer[a].GetComponent<Renderer>().material.shader = Shader.Find("Unlit/Texture");
			Prepare_JockeyTexture(a);
			if (a != 1)
			{
				gRunJockeyRenderer[a].GetComponent<Renderer>().sharedMaterial = gRunJockeyRenderer[1].GetComponent<Renderer>().material;
			}
			gRunJockeyRenderer[a].GetComponent<Renderer>().material.mainTexture = TexJockey[a];
			a++;
		}
	}

	/// <summary>
	/// Builds TexHorse[lHorseNo] in layers. It copies the coat texture, stamps the cloth and then
	/// the number cloth at half the coat height, and finally stamps a random object texture at the
	/// origin.
	/// </summary>
	public virtual void Prepare_HorseTexture(int lHorseNo)
	{
		// Coat ids 1 to 13 are padded to two digits. For example, 5 becomes "005" and then "05",
		// giving "Horse005", while 13 gives "Horse013". Any other id falls back to Horse001.
		if (RunV.gRacHORHR[lHorseNo] >= 1 && RunV.gRacHORHR[lHorseNo] <= 13)
		{
			lHorseBody = (Texture2D)Resources.Load("Horse0" + PubF.Right("00" + RunV.gRacHORHR[lHorseNo].ToString(), 2));
		}
		else
		{
			lHorseBody = (Texture2D)Resources.Load("Horse001");
		}
		// If PubF.Rnd returns a value in [0,1), this picks 1 to 9. For example, 0.42*9 = 3.78
		// truncates to 3, plus 1 is 4, which gives "Object_004".
		lHorseObj = (Texture2D)Resources.Load("Object_0" + PubF.Right("0" + PubF.CStr(PubF.Int((object)(PubF.Rnd() * 9)) + 1), 2));
		lHorseCloth = (Texture2D)Resources.Load("Cloth_02");
		// The number cloth is chosen by horse index, so horse 3 loads "Cloth_No3".
		lHorseClothNo = (Texture2D)Resources.Load("Cloth_No" + lHorseNo.ToString());
		TexHorse[lHorseNo] = PubF.CopyTex(TexHorse[lHorseNo], lHorseBody);
		TexHorse[lHorseNo] = PubF.CombineTex(TexHorse[lHorseNo], lHorseCloth, 0, lHorseBody.height / 2);
		TexHorse[lHorseNo] = PubF.CombineTex(TexHorse[lHorseNo], lHorseClothNo, 0, lHorseBody.height / 2);
		TexHorse[lHorseNo] = PubF.CombineTex(TexHorse[lHorseNo], lHorseObj, 0, 0);
		// Hair ids 1 to 6 map to HorseHair1 to HorseHair6, and any other id uses HorseHair1.
		if (RunV.gRacHORHair[lHorseNo] >= 1 && RunV.gRacHORHair[lHorseNo] <= 6)
		{
			TexHorseHair[lHorseNo] = (Texture2D)Resources.Load("HorseHair" + RunV.gRacHORHair[lHorseNo].ToString());
		}
		else
		{
			TexHorseHair[lHorseNo] = (Texture2D)Resources.Load("HorseHair1");
		}
		// Reloaded on every call, but it is always the same texture, shared by every shadow.
		TexHorse_Shadow = (Texture2D)Resources.Load("Horse_Shadow1");
	}

	/// <summary>
	/// Builds the jockey shirt for lHorseNo. Cap, body and sleeve each start from a base texture
	/// tinted with colour 0. Up to two pattern layers ("-1" and "-2") for the chosen style are then
	/// each tinted with colours 1 and 2 and stamped on top.
	/// </summary>
	public virtual void Prepare_JockeyTexture(int lHorseNo)
	{
		Texture2D lLayerTex = null;
		PubF.CopyTex(lTexShirtBG, (Texture2D)Resources.Load("Rd_Layer0"));
		PubF.CopyTex(lTexCap0, (Texture2D)Resources.Load("Cap0"));
		lTexCap0 = PubF.TexAddcolor(lTexCap0, ComHorseF.getJockeyColor(RunV.gRacUserCapColour0[lHorseNo]));
		// For cap style 2, this loads "Cap2-1". Resources.Load gives null when no such asset
		// exists, so a style missing a layer simply skips it.
		lLayerTex = (Texture2D)Resources.Load("Cap" + RunV.gRacUserCapStyle[lHorseNo].ToString() + "-1");
		if (lLayerTex != null)
		{
			PubF.CopyTex(lTexTempCap, lLayerTex);
			lTexTempCap = PubF.TexAddcolor(lTexTempCap, ComHorseF.getJockeyColor(RunV.gRacUserCapColour1[lHorseNo]));
			PubF.CombineTex(lTexCap0, lTexTempCap, 0, 0);
		}
		lLayerTex = (Texture2D)Resources.Load("Cap" + RunV.gRacUserCapStyle[lHorseNo].ToString() + "-2");
		if (lLayerTex != null)
		{
			PubF.CopyTex(lTexTempCap, lLayerTex);
			lTexTempCap = PubF.TexAddcolor(lTexTempCap, ComHorseF.getJockeyColor(RunV.gRacUserCapColour2[lHorseNo]));
			PubF.CombineTex(lTexCap0, lTexTempCap, 0, 0);
		}
		// Body follows the same base, layer 1, layer 2 order as the cap, using the body style and
		// colours.
		PubF.CopyTex(lTexBody0, (Texture2D)Resources.Load("Body0"));
		lTexBody0 = PubF.TexAddcolor(lTexBody0, ComHorseF.getJockeyColor(RunV.gRacUserBodyColour0[lHorseNo]));
		lLayerTex = (Texture2D)Resources.Load("Body" + RunV.gRacUserBodyStyle[lHorseNo].ToString() + "-1");
		if (lLayerTex != null)
		{
			PubF.CopyTex(lTexTempBody, lLayerTex);
			lTexTempBody = PubF.TexAddcolor(lTexTempBody, ComHorseF.getJockeyColor(RunV.gRacUserBodyColour1[lHorseNo]));
			PubF.CombineTex(lTexBody0, lTexTempBody, 0, 0);
		}
		lLayerTex = (Texture2D)Resources.Load("Body" + RunV.gRacUserBodyStyle[lHorseNo].ToString() + "-2");
		if (lLayerTex != null)
		{
			PubF.CopyTex(lTexTempBody, lLayerTex);
			lTexTempBody = PubF.TexAddcolor(lTexTempBody, ComHorseF.getJockeyColor(RunV.gRacUserBodyColour2[lHorseNo]));
			PubF.CombineTex(lTexBody0, lTexTempBody, 0, 0);
		}
		// Sleeve follows the same order, using the sleeve style and colours.
		PubF.CopyTex(lTexSleeve0, (Texture2D)Resources.Load("Sleeve0"));
		lTexSleeve0 = PubF.TexAddcolor(lTexSleeve0, ComHorseF.getJockeyColor(RunV.gRacUserSleeveColour0[lHorseNo]));
		lLayerTex = (Texture2D)Resources.Load("Sleeve" + RunV.gRacUserSleeveStyle[lHorseNo].ToString() + "-1");
		if (lLayerTex != null)
		{
			PubF.CopyTex(lTexTempSleeve, lLayerTex);
			lTexTempSleeve = PubF.TexAddcolor(lTexTempSleeve, ComHorseF.getJockeyColor(RunV.gRacUserSleeveColour1[lHorseNo]));
			PubF.CombineTex(lTexSleeve0, lTexTempSleeve, 0, 0);
		}
		lLayerTex = (Texture2D)Resources.Load("Sleeve" + RunV.gRacUserSleeveStyle[lHorseNo].ToString() + "-2");
		if (lLayerTex != null)
		{
			PubF.CopyTex(lTexTempSleeve, lLayerTex);
			lTexTempSleeve = PubF.TexAddcolor(lTexTempSleeve, ComHorseF.getJockeyColor(RunV.gRacUserSleeveColour2[lHorseNo]));
			PubF.CombineTex(lTexSleeve0, lTexTempSleeve, 0, 0);
		}
		// Final layout on the 128x128 sheet: background first, cap at (0,0), body at (0,64) and
		// sleeve at (36,0). Later stamps overwrite earlier ones where they overlap.
		TexJockey[lHorseNo] = PubF.CopyTex(TexJockey[lHorseNo], lTexShirtBG);
		TexJockey[lHorseNo] = PubF.CombineTex(TexJockey[lHorseNo], lTexCap0, 0, 0);
		TexJockey[lHorseNo] = PubF.CombineTex(TexJockey[lHorseNo], lTexBody0, 0, lTexShirtBG.height / 2);
		TexJockey[lHorseNo] = PubF.CombineTex(TexJockey[lHorseNo], lTexSleeve0, 36, 0);
	}

	/// <summary>
	/// At display level 0, destroys all seven backboards. At any other level, keeps them and points
	/// BackBoard800 onward at BackBoard600's material through SharedMaterialSameName.
	/// </summary>
	public virtual void Prepare_BlackBoard()
	{
		GameObject lObj = null;
		if (PubF.gDisplayLevel == 0)
		{
			UnityEngine.Object.Destroy(GameObject.Find("PlayGround_HK_SaiTin_Building/BackBoard600"));
			UnityEngine.Object.Destroy(GameObject.Find("PlayGround_HK_SaiTin_Building/BackBoard800"));
			UnityEngine.Object.Destroy(GameObject.Find("PlayGround_HK_SaiTin_Building/BackBoard1000"));
			UnityEngine.Object.Destroy(GameObject.Find("PlayGround_HK_SaiTin_Building/BackBoard1200"));
			UnityEngine.Object.Destroy(GameObject.Find("PlayGround_HK_SaiTin_Building/BackBoard1600"));
			UnityEngine.Object.Destroy(GameObject.Find("PlayGround_HK_SaiTin_Building/BackBoard1800"));
			UnityEngine.Object.Destroy(GameObject.Find("PlayGround_HK_SaiTin_Building/BackBoard1801"));
		}
		else
		{
			lObj = GameObject.Find("PlayGround_HK_SaiTin_Building/BackBoard600");
			// Renaming marks BackBoard600 as the source object passed to each
			// SharedMaterialSameName call below.
			lObj.name = "BackBoard600_Source";
			if (PubF.gDisplayLevel == 0)
			{
				lObj.GetComponent<Renderer>().material.shader = Shader.Find("Unlit/Texture");
			}
			SharedMaterialSameName(lObj, "BackBoard800", null);
			SharedMaterialSameName(lObj, "BackBoard1000", null);
			SharedMaterialSameName(lObj, "BackBoard1200", null);
			SharedMaterialSameName(lObj, "BackBoard1600", null);
			SharedMaterialSameName(lObj, "BackBoard1800", null);
			SharedMaterialSameName(lObj, "BackBoard1801", null);
		}
		lObj = null;
	}

	/// <summary>
	/// At display level 0, destroys the whole tree group and returns early. Otherwise,
	/// BillboardTreeA01 becomes the source and every other billboard tree in groups A to G is
	/// passed to SharedMaterialSameName with it.
	/// </summary>
	public virtual void Prepare_Tree()
	{
		GameObject lObj = null;
		if (PubF.gDisplayLevel == 0)
		{
			UnityEngine.Object.Destroy(GameObject.Find("PlayGround_HK_SaiTin_Tree"));
			return;
		}
		lObj = GameObject.Find("PlayGround_HK_SaiTin_Tree/BillboardTreeA01");
		lObj.name = "BillboardTreeA01_Source";
		if (PubF.gDisplayLevel == 0)
		{
			lObj.GetComponent<Renderer>().material.shader = Shader.Find("Unlit/Transparent");
		}
		int i;
		// Group A starts at 2 because A01 is the source. Names pad to two digits, so i = 7 gives
		// "BillboardTreeA07" and i = 12 gives "BillboardTreeA12".
		for (i = 2; i <= 39; i++)
		{
			SharedMaterialSameName(lObj, "BillboardTreeA" + PubF.Right("0" + PubF.CStr(i), 2), null);
		}
		// Each group's upper bound is the number of trees in that group: B has 35, C 27, D 34, E
		// 30, F 24 and G 37.
		for (i = 1; i <= 35; i++)
		{
			SharedMaterialSameName(lObj, "BillboardTreeB" + PubF.Right("0" + PubF.CStr(i), 2), null);
		}
		for (i = 1; i <= 27; i++)
		{
			SharedMaterialSameName(lObj, "BillboardTreeC" + PubF.Right("0" + PubF.CStr(i), 2), null);
		}
		for (i = 1; i <= 34; i++)
		{
			SharedMaterialSameName(lObj, "BillboardTreeD" + PubF.Right("0" + PubF.CStr(i), 2), null);
		}
		for (i = 1; i <= 30; i++)
		{
			SharedMaterialSameName(lObj, "BillboardTreeE" + PubF.Right("0" + PubF.CStr(i), 2), null);
		}
		for (i = 1; i <= 24; i++)
		{
			SharedMaterialSameName(lObj, "BillboardTreeF" + PubF.Right("0" + PubF.CStr(i), 2), null);
		}
		for (i = 1; i <= 37; i++)
		{
			SharedMaterialSameName(lObj, "BillboardTreeG" + PubF.Right("0" + PubF.CStr(i), 2), null);
		}
		lObj = null;
	}
}
