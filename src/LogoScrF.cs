/*
 * Shows the icon and logo until about 100 ms of elapsed time has passed, then loads the
 * "HorseInfo" scene.
 */
using System;

using UnityEngine;

[Serializable]
public class LogoScrF : MonoBehaviour
{
	public Texture TexLogo2;
    public Texture Texicon_512x512;
    public float lLogoInterval;

    [NonSerialized]
    public static bool gHorseInfoFirstLoad=true;
	
	public virtual void Start()
    {
        PubF.PlatformSetup();

		lLogoInterval=100;
		TexLogo2=(Texture)Resources.Load ("Logo2");
        Texicon_512x512=(Texture)Resources.Load ("icon_512x512");
    }
	
	public virtual void Update()
    {
        // Adds frame time in milliseconds, which OnGUI then uses up.
        RunV.gTimeElapsed=RunV.gTimeElapsed+Time.deltaTime*1000;
	}
	
	public virtual void OnGUI ()
	{
		GUI.DrawTexture(PubF.ARect(351, 192, 256, 256), Texicon_512x512, ScaleMode.StretchToFill, false, 0);
		PubF.DrawSimpleTexture(TexLogo2, 0, 0);
		lLogoInterval=lLogoInterval-RunV.gTimeElapsed;
		if (lLogoInterval<=0)
		{
			Application.LoadLevel ("HorseInfo");
		}
		// Resetting after each OnGUI pass means the next pass subtracts only time that has not
		// been counted yet.
		if (RunV.gTimeElapsed>0)
        {
			RunV.gTimeElapsed=0;
		}
	}
}
