/*
 * Sets up the race-course scenery after the scene loads. Each Prepare method finds a source object
 * under the building, outside-ground or track root and renames it with a "_Source" suffix. When
 * PubF.gDisplayLevel is 0 it also switches that object's shaders to Unity's unlit ones. It then
 * passes the source's materials to every active object with a given name through
 * SharedMaterialSameName, so all those renderers draw with one material set. Every lookup expects
 * its object to exist and to have a Renderer, so each Prepare method can run only once per loaded
 * scene.
 */
using UnityEngine;

public partial class MainF : MonoBehaviour
{
	/// <summary>
	/// Handles the objects under PlayGround_HK_SaiTin_Building. A second call fails: the sources
	/// have already been renamed, so the path lookups return null and the following .name access
	/// throws.
	/// </summary>
	public virtual void Prepare_Building()
	{
		GameObject lObj = null;
		int i;

		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Building/BGTreeA001");
		// The source is renamed before any name search so that it cannot match its own name in
		// SharedMaterialSameName and pick up an "_SM" suffix.
		lObj.name = "BGTreeA001_Source";
		if (PubF.gDisplayLevel == 0) {
			// Reading .material gives this renderer its own material instance. The shader is
			// swapped before the sharing calls below, so every target receives the material that
			// already uses Unlit/Transparent.
			lObj.GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Transparent");	
		}
		for (i = 2; i <= 6; i++){
			// The leading "0" pads one-digit numbers. If PubF.Right keeps the last two characters,
			// i = 5 targets "BGTreeA05" and i = 12 would target "BGTreeA12".
			SharedMaterialSameName(lObj, "BGTreeA" + PubF.Right(("0" + PubF.CStr(i)), 2), null);
		}
		for (i = 1; i <= 28; i++){
			SharedMaterialSameName(lObj, "BGTreeB" + PubF.Right(("0" + PubF.CStr(i)), 2), null);
		}
		for (i = 1; i <= 3; i++){
			SharedMaterialSameName(lObj, "BGTreeC" + PubF.Right(("0" + PubF.CStr(i)), 2), null);
		}

		lObj = null;
		
		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Building/Box07");
		lObj.name = "Box07_Source";
		if (PubF.gDisplayLevel == 0) {
			// Box07 must have at least two material slots. Each slot's shader is replaced
			// separately, and the targets then share both materials.
			lObj.GetComponent<Renderer>().materials[0].shader = Shader.Find ("Unlit/Texture");
			lObj.GetComponent<Renderer>().materials[1].shader = Shader.Find ("Unlit/Texture");
		}
		SharedMaterialSameName (lObj, "Box11", null);
		SharedMaterialSameName (lObj, "Box14", null);
		SharedMaterialSameName (lObj, "Box3586", null);
		SharedMaterialSameName (lObj, "Box3587", null);
		SharedMaterialSameName (lObj, "Box3588", null);
		SharedMaterialSameName (lObj, "Box3603", null);
		SharedMaterialSameName (lObj, "Box3604", null);
		SharedMaterialSameName (lObj, "Box3607", null);
		SharedMaterialSameName (lObj, "Box3612", null);

		lObj = null;

		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Building/Box08");
		lObj.name = "Box08_Source";
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Texture");
		}
		// Combined with the "Box35" prefix, this range covers Box3589 through Box3599.
		for (i = 89; i <= 99; i++){
			SharedMaterialSameName (lObj, "Box35" + PubF.Right(("0" + PubF.CStr(i)), 2), null);
		}
		SharedMaterialSameName (lObj, "Box3605", null);
		SharedMaterialSameName (lObj, "Box3606", null);
		SharedMaterialSameName (lObj, "Box3608", null);
		SharedMaterialSameName (lObj, "Box3609", null);
		SharedMaterialSameName (lObj, "Box3610", null);
		SharedMaterialSameName (lObj, "Box3611", null);
		SharedMaterialSameName (lObj, "Box3613", null);
		SharedMaterialSameName (lObj, "Box3614", null);
		SharedMaterialSameName (lObj, "Box3615", null);
		SharedMaterialSameName (lObj, "Box3616", null);
		SharedMaterialSameName (lObj, "Box3617", null);
		
		lObj = null;
		
		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Building/GrassBar_00");
		lObj.name = "GrassBar_00_Source";
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Texture");
		}
		for (i = 1; i <= 19; i++){
			SharedMaterialSameName (lObj, "GrassBar_" + PubF.Right(("0" + PubF.CStr(i)), 2), null);
		}
		
		lObj = null;

		// At display level 0 the three counters are removed and not shared. Otherwise
		// GreenViewCounter01 becomes the source for 06 and 07, and no shader change is made.
		if (PubF.gDisplayLevel == 0) {
			Destroy (GameObject.Find ("PlayGround_HK_SaiTin_Building/GreenViewCounter01"));
			Destroy (GameObject.Find ("PlayGround_HK_SaiTin_Building/GreenViewCounter06"));
			Destroy (GameObject.Find ("PlayGround_HK_SaiTin_Building/GreenViewCounter07"));
		}else{
			lObj = GameObject.Find ("PlayGround_HK_SaiTin_Building/GreenViewCounter01");
			lObj.name = "GreenViewCounter01_Source";
			SharedMaterialSameName (lObj, "GreenViewCounter06", null);
			SharedMaterialSameName (lObj, "GreenViewCounter07", null);
			
			lObj = null;
		}

		// GSLowLugger_01 acts as both the source and the start of its numbered series, so the loop
		// begins at 2.
		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Building/GSLowLugger_01");
		lObj.name = "GSLowLugger_01_Source";
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Transparent");
		}
		for (i = 2; i <= 20; i++){
			SharedMaterialSameName (lObj, "GSLowLugger_" + PubF.Right(("0" + PubF.CStr(i)), 2), null);
		}
		lObj = null;

		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Building/LightTower00");
		lObj.name = "LightTower00_Source";
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Texture");
		}
		for (i = 1; i <= 4; i++){
			SharedMaterialSameName (lObj, "LightTower" + PubF.Right(("0" + PubF.CStr(i)), 2), null);
		}
		SharedMaterialSameName (lObj, "no_point200MS", null);
		SharedMaterialSameName (lObj, "no_point400MS", null);
		SharedMaterialSameName (lObj, "no_point400MS01", null);
		SharedMaterialSameName (lObj, "no_point1400MS", null);
		SharedMaterialSameName (lObj, "Range_Grass200", null);
		SharedMaterialSameName (lObj, "Range_Grass400", null);
		SharedMaterialSameName (lObj, "Range_Grass600", null);
		SharedMaterialSameName (lObj, "Range_Grass601", null);
		SharedMaterialSameName (lObj, "Range_Grass800", null);
		SharedMaterialSameName (lObj, "Range_Grass802", null);
		SharedMaterialSameName (lObj, "Range_Grass1000", null);
		SharedMaterialSameName (lObj, "Range_Grass1001", null);
		SharedMaterialSameName (lObj, "Range_Grass1200", null);
		SharedMaterialSameName (lObj, "Range_Grass1202", null);
		SharedMaterialSameName (lObj, "Range_Grass1400", null);
		SharedMaterialSameName (lObj, "Range_Grass1600", null);
		lObj = null;

		// OutsideBdg_Brown and OutsideBgd_White only get the shader change and are renamed; no
		// objects share their materials.
		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Building/OutsideBdg_Brown");
		lObj.name = "OutsideBdg_Brown_Source";
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().materials[0].shader = Shader.Find ("Unlit/Texture");
			lObj.GetComponent<Renderer>().materials[1].shader = Shader.Find ("Unlit/Texture");
		}
		lObj = null;

		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Building/OutsideBgd_White");
		lObj.name = "OutsideBgd_White_Source";
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().materials[0].shader = Shader.Find ("Unlit/Texture");
			lObj.GetComponent<Renderer>().materials[1].shader = Shader.Find ("Unlit/Texture");
		}
		lObj = null;

		// The whiteplant group is processed only when the display level is not 0. At level 0 these
		// objects keep their own materials unchanged.
		if (PubF.gDisplayLevel != 0) {
			lObj = GameObject.Find ("PlayGround_HK_SaiTin_Building/OutsideBdg_whiteplant1");
			lObj.name = "OutsideBdg_whiteplant1_Source";
			SharedMaterialSameName (lObj, "OutsideBdg_whiteplant2", null);
			SharedMaterialSameName (lObj, "SPGrasswall01", null);
			
			lObj = null;
		}

		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Building/OutsideBoardA01");
		lObj.name = "OutsideBoardA01_Source";
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Transparent");	
		}
		// This one source covers three name families: OutsideBoardA02–10, RotateHighLugger01–07
		// and SHighLugger01–20.
		for (i = 2; i <= 10; i++){
			SharedMaterialSameName(lObj, "OutsideBoardA" + PubF.Right(("0" + PubF.CStr(i)), 2), null);
		}
		for (i = 1; i <= 7; i++){
			SharedMaterialSameName(lObj, "RotateHighLugger" + PubF.Right(("0" + PubF.CStr(i)), 2), null);
		}
		for (i = 1; i <= 20; i++){
			SharedMaterialSameName(lObj, "SHighLugger" + PubF.Right(("0" + PubF.CStr(i)), 2), null);
		}
		lObj = null;

		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Building/SPBuilding01");
		lObj.name = "SPBuilding01_Source";
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Texture");	
		}
		// SPBuilding01 covers 02–13 and 36–39. SPBuilding14 below covers 15–35 and 40, with a
		// transparent shader instead.
		for (i = 2; i <= 13; i++){
			SharedMaterialSameName(lObj, "SPBuilding" + PubF.Right(("0" + PubF.CStr(i)), 2), null);
		}
		for (i = 36; i <= 39; i++){
			SharedMaterialSameName(lObj, "SPBuilding" + PubF.Right(("0" + PubF.CStr(i)), 2), null);
		}
		lObj = null;

		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Building/SPBuilding14");
		lObj.name = "SPBuilding14_Source";
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Transparent");	
		}
		for (i = 15; i <= 35; i++){
			SharedMaterialSameName(lObj, "SPBuilding" + PubF.Right(("0" + PubF.CStr(i)), 2), null);
		}
		SharedMaterialSameName(lObj, "SPBuilding40", null);
		lObj = null;

		// At level 0, Spectators_00 through Spectators_47 are destroyed. Spectators_53 is touched
		// only in the other branch, where it shares Spectators_00's materials.
		if (PubF.gDisplayLevel == 0) {
			for (i = 0; i <= 47; i++){
				Destroy (GameObject.Find ("PlayGround_HK_SaiTin_Building/Spectators_" + PubF.Right("0" + PubF.CStr(i), 2)));
			}
		}else{
			lObj = GameObject.Find ("PlayGround_HK_SaiTin_Building/Spectators_00");
			lObj.name = "Spectators_00_Source";
			for (i = 1; i <= 47; i++){
				SharedMaterialSameName(lObj, "Spectators_" + PubF.Right(("0" + PubF.CStr(i)), 2), null);
			}
			SharedMaterialSameName(lObj, "Spectators_53", null);
			lObj = null;
		}
		
		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Building/Tower01");
		lObj.name = "Tower01_Source";
		// Tower01 must have at least three material slots, and all three are switched to
		// Unlit/Texture.
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().materials[0].shader = Shader.Find ("Unlit/Texture");
			lObj.GetComponent<Renderer>().materials[1].shader = Shader.Find ("Unlit/Texture");
			lObj.GetComponent<Renderer>().materials[2].shader = Shader.Find ("Unlit/Texture");
		}
		SharedMaterialSameName (lObj, "Tower04", null);
		lObj = null;

		// Tower03 is renamed and has its shaders changed, but no objects share its materials.
		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Building/Tower03");
		lObj.name = "Tower03_Source";
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().materials[0].shader = Shader.Find ("Unlit/Texture");
			lObj.GetComponent<Renderer>().materials[1].shader = Shader.Find ("Unlit/Texture");
			lObj.GetComponent<Renderer>().materials[2].shader = Shader.Find ("Unlit/Texture");
		}
		lObj = null;

		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Building/TV05");
		lObj.name = "TV05_Source";
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().materials[0].shader = Shader.Find ("Unlit/Texture");
			lObj.GetComponent<Renderer>().materials[1].shader = Shader.Find ("Unlit/Texture");
		}
		// TV06 takes both of TV05's material slots after the shader change above.
		SharedMaterialSameName (lObj, "TV06", null);
		lObj = null;

	}

	/// <summary>
	/// Handles the PlayGround_HK_SaiTin_OutsideGround root in the same way. OutSideGround01 feeds
	/// OutSideGround05–10, and OutSideGround03 feeds OutSideGround04.
	/// </summary>
	public virtual void Prepare_OutsideGround()
	{
		GameObject lObj = null;
		int i;

		lObj = GameObject.Find ("PlayGround_HK_SaiTin_OutsideGround/OutSideGround01");
		lObj.name = "OutSideGround01_Source";
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Texture");
		}
		for (i = 5; i <= 10; i++){
			SharedMaterialSameName(lObj, "OutSideGround" + PubF.Right(("0" + PubF.CStr(i)), 2), null);
		}
		lObj = null;

		lObj = GameObject.Find ("PlayGround_HK_SaiTin_OutsideGround/OutSideGround03");
		lObj.name = "OutSideGround03_Source";
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().materials[0].shader = Shader.Find ("Unlit/Texture");
			lObj.GetComponent<Renderer>().materials[1].shader = Shader.Find ("Unlit/Texture");
		}
		SharedMaterialSameName (lObj, "OutSideGround04", null);
		lObj = null;
	}

	/// <summary>
	/// Handles the PlayGround_HK_SaiTin_Track root. It first shows or hides the two
	/// distance-specific Lugger_W_Race objects, then applies the same source-and-share pattern to
	/// the track pieces.
	/// </summary>
	public virtual void Prepare_Lugger()
	{
		GameObject lObj = null;
		int i;

		ObjLugger_W_Race1000 = GameObject.Find ("PlayGround_HK_SaiTin_Track/Lugger_W_Race1000");
		ObjLugger_W_Race1800 = GameObject.Find ("PlayGround_HK_SaiTin_Track/Lugger_W_Race1800");

		// For example, gRacDistance 1000 shows only the Race1000 object, 1600 or 1800 shows only
		// Race1800, and 1200 hides both.
		if (RunV.gRacDistance == 1000) {
			ObjLugger_W_Race1000.GetComponent<Renderer>().enabled = true;
		}else{
			ObjLugger_W_Race1000.GetComponent<Renderer>().enabled = false;
		}
		if (RunV.gRacDistance == 1600 || RunV.gRacDistance == 1800) {
			ObjLugger_W_Race1800.GetComponent<Renderer>().enabled = true;
		}else{
			ObjLugger_W_Race1800.GetComponent<Renderer>().enabled = false;
		}
		// The two fields are cleared here, so they hold no object references after this method
		// returns.
		ObjLugger_W_Race1000 = null;
		ObjLugger_W_Race1800 = null;

		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Track/Lugger_W_RA01");
		lObj.name = "Lugger_W_RA01_Source";
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().material.shader = Shader.Find ("Unlit/Texture");
		}
		SharedMaterialSameName (lObj, "Lugger_W_RACorner", null);
		// This name is the source's own original name. Because the source was renamed at the line
		// above, only other objects named Lugger_W_RA01 are matched; the source itself is not
		// renamed or reassigned.
		SharedMaterialSameName (lObj, "Lugger_W_RA01", null);
		SharedMaterialSameName (lObj, "Lugger_W_RB01", null);
		SharedMaterialSameName (lObj, "Lugger_W_RC01", null);
		SharedMaterialSameName (lObj, "Lugger_W_RD01", null);
		SharedMaterialSameName (lObj, "Lugger_W_S01", null);
		SharedMaterialSameName (lObj, "Lugger_W_Sand_01", null);
		SharedMaterialSameName (lObj, "Lugger_WinPoint_Grass", null);
		SharedMaterialSameName (lObj, "Lugger_WinPoint_Sand", null);
		lObj = null;

		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Track/Track_Grass01");
		lObj.name = "Track_Grass01_Source";
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().materials[0].shader = Shader.Find ("Unlit/Texture");
			lObj.GetComponent<Renderer>().materials[1].shader = Shader.Find ("Unlit/Texture");
		}
		// Track_Grass02 through Track_Grass38 receive the two-slot material array from
		// Track_Grass01.
		for (i = 2; i <= 38; i++){
			SharedMaterialSameName(lObj, "Track_Grass" + PubF.Right(("0" + PubF.CStr(i)), 2), null);
		}
		lObj = null;

		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Track/Track_Grass_Rotat01");
		lObj.name = "Track_Grass_Rotat01_Source";
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().materials[0].shader = Shader.Find ("Unlit/Texture");
			lObj.GetComponent<Renderer>().materials[1].shader = Shader.Find ("Unlit/Texture");
		}
		for (i = 2; i <= 14; i++){
			SharedMaterialSameName(lObj, "Track_Grass_Rotat" + PubF.Right(("0" + PubF.CStr(i)), 2), null);
		}
		lObj = null;

		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Track/Track_Grass_Cross01");
		lObj.name = "Track_Grass_Cross01_Source";
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().materials[0].shader = Shader.Find ("Unlit/Texture");
			lObj.GetComponent<Renderer>().materials[1].shader = Shader.Find ("Unlit/Texture");
			// The third slot gets Unlit/Transparent while the first two get Unlit/Texture, so
			// Track_Grass_Cross01 must have at least three slots.
			lObj.GetComponent<Renderer>().materials[2].shader = Shader.Find ("Unlit/Transparent");
		}
		SharedMaterialSameName (lObj, "Track_Grass_Cross02", null);
		lObj = null;

		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Track/Track_Land01");
		lObj.name = "Track_Land01_Source";
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().materials[0].shader = Shader.Find ("Unlit/Texture");
			lObj.GetComponent<Renderer>().materials[1].shader = Shader.Find ("Unlit/Texture");
		}
		// This loop starts at 1. After the rename above, the search for "Track_Land01" matches
		// only other objects with that name, not the source.
		for (i = 1; i <= 14; i++){
			SharedMaterialSameName(lObj, "Track_Land" + PubF.Right(("0" + PubF.CStr(i)), 2), null);
		}
		lObj = null;

		lObj = GameObject.Find ("PlayGround_HK_SaiTin_Track/Track_Land_Rotat01");
		lObj.name = "Track_Land_Rotat01_Source";
		if (PubF.gDisplayLevel == 0) {
			lObj.GetComponent<Renderer>().materials[0].shader = Shader.Find ("Unlit/Texture");
			lObj.GetComponent<Renderer>().materials[1].shader = Shader.Find ("Unlit/Texture");
		}
		for (i = 2; i <= 20; i++){
			SharedMaterialSameName(lObj, "Track_Land_Rotat" + PubF.Right(("0" + PubF.CStr(i)), 2), null);
		}
		lObj = null;
	}
	
	/// <summary>
	/// Copies the source renderer's material array onto targets. If lName is not empty, every
	/// active object found under that name is a target. If lName is empty, the single lTargetObj is
	/// the target instead. The source and every target must have a Renderer, or the GetComponent
	/// result is null and the assignment throws.
	/// </summary>
	public virtual void SharedMaterialSameName( GameObject lSourceObj, string lName, GameObject lTargetObj )
	{
		int i;
		if (lName != string.Empty) {
			GameObject lSameNameObj = null;
			// The loop has no end condition of its own. It stops only because each found object is
			// renamed, so the next Find returns a different object or null. Without the rename,
			// the same object would be found forever.
			for (i = 1; ; i++){
				lSameNameObj = GameObject.Find(lName);
				if (lSameNameObj == null) break;
				// Suffixes follow the order in which Find returns the objects. Three objects named
				// "TV06" become TV06_SM1, TV06_SM2 and TV06_SM3.
				lSameNameObj.name = lName + "_SM" + i;
				// The array returned by the source's .materials is assigned as the target's
				// sharedMaterials, so the target draws with the same material objects as the
				// source.
				lSameNameObj.GetComponent<Renderer>().sharedMaterials = lSourceObj.GetComponent<Renderer>().materials;
			}
			lSameNameObj = null;
		}else{
			// In this branch lTargetObj must not be null. It gets a plain "_SM" suffix with no
			// counter, and only that one object is changed.
			lTargetObj.name = lTargetObj.name + "_SM";
			lTargetObj.GetComponent<Renderer>().sharedMaterials = lSourceObj.GetComponent<Renderer>().materials;
		}
	}	
}
