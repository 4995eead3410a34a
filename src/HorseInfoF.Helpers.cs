/*
 * Helpers for the partial HorseInfoF class. They share materials across scene objects, check timed
 * events and champion eligibility, and pick a flag and language from the system language. They
 * also apply confirmed paid upgrades to horses, reshuffle the blue-fire horses and schedule local
 * notifications. Most members read and write static per-horse arrays that use index 0 as an unused
 * slot, so every loop starts at 1. Any change to horse data ends with DataSave(), which flushes
 * the prefs backend selected by PubF.gNewSave.
 */
using Prime31;
using System;

using UnityEngine;

public partial class HorseInfoF : MonoBehaviour
{
	/// <summary>
	/// With a non-empty lName, every scene object with that name gets the source's materials.
	/// Otherwise only lTargetObj gets them, and it must then be non-null.
	/// </summary>
	public virtual void SharedMaterialSameName(GameObject lSourceObj, string lName, GameObject lTargetObj = null)
	{
		int i=0;
		if (lName!="")
		{
			GameObject lGObj=null;
			i=1;
			while (true)
			{
				lGObj=GameObject.Find(lName);
				if (lGObj==null)
				{
					break;
				}
				else
				{
					// The rename is what ends the loop: GameObject.Find returns the first match,
					// so without it the same object would be found forever. Three objects named
					// "Gate" become "Gate_SM1", "Gate_SM2" and "Gate_SM3".
					lGObj.name = lName+"_SM"+i.ToString();
					lGObj.GetComponent<Renderer>().sharedMaterials = lSourceObj.GetComponent<Renderer>().materials;
					i++;
				}
			}
			lGObj = null;
		}
		else 
		{
			lTargetObj.name = lTargetObj.name+"_SM";
			lTargetObj.GetComponent<Renderer>().sharedMaterials = lSourceObj.GetComponent<Renderer>().materials;
		}
	}

	public static void PostToFacebook (int lPostType, int lHORNo)
	{
	}

	/// <summary>
	/// Returns true only when lEvent is running right now.
	/// </summary>
	public static bool CheckEvent (int lEvent)
	{
		int i=0;
		bool lFound=false;
		for (i=1; i<gEventActualStartDate.Length; i++)
		{
			// The first slot with a non-empty start date and this event number decides the result,
			// because of the break below. Later slots with the same event are never checked, even
			// when this one is outside its dates.
			if (gEventStartDate[i]!="" && gEventEvent[i]==lEvent)
			{
				if (gEventActualStartDate[i]<=DateTime.Now && gEventActualEndDate[i]>=DateTime.Now)
				{
					lFound=true;
				}
				break;
			}
		}
		return lFound;
	}

	/// <summary>
	/// Must run after the Save* calls, since they only write values and this call commits them.
	/// </summary>
	public static void DataSave ()
	{
		if (PubF.gNewSave==true)
		{
			PreviewLabs.NewPlayerPrefs.Flush();
		}
		else
		{
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// The app quits right after handing off the store link.
	/// </summary>
	public static void LinkToStore ()
	{
		Application.OpenURL(LangF.gAndroidDownloadLink);
		Application.Quit();
	}

    /// <summary>
    /// Fixed coordinates in the game's layout space; both button bars draw at the same spot.
    /// </summary>
    public static void DrawLogoBar()
    {
        PubF.DrawSimpleTexture(TexPU_logo_bar, 0, 571);
    }

    public static void DrawButtonBar()
    {
        PubF.DrawSimpleTexture(TexPU_list_bar, 856, 0);
    }

    public static void DrawButtonBar2()
    {
        PubF.DrawSimpleTexture(TexPU_list_bar2, 856, 0);
    }

    /// <summary>
    /// Runs its body only once per instance, guarded by lInitFlag. Later calls do not re-detect the
    /// language.
    /// </summary>
    public virtual void InitFlag()
    {
        if (lInitFlag==false)
        {
            lInitFlag=true;
            lFlagName[1]="2香港";
            lFlagName[2]="1Argentina";
            lFlagName[3]="1Australia";
            lFlagName[4]="1Brazil";
            lFlagName[5]="4中国";
            lFlagName[6]="1Hungary";
            lFlagName[7]="1India";
            lFlagName[8]="1Ireland";
            lFlagName[9]="1Israel";
            lFlagName[10]="1Italy";
            lFlagName[11]="3日本";
            lFlagName[12]="1Malaysia";
            lFlagName[13]="1Portugal";
            lFlagName[14]="1Romania";
            lFlagName[15]="1Russia";
            lFlagName[16]="1Saudi Arabia";
            lFlagName[17]="1Singapore";
            lFlagName[18]="1South Korea";
            lFlagName[19]="1Spain";
            lFlagName[20]="1Thailand";
            lFlagName[21]="1Turkey";
            lFlagName[22]="1United Kingdom";
            lFlagName[23]="1United States";
            lFlagName[24]="1Uruguay";
			
			// Languages without a case here fall back to flag 23. For example, French gives 23.
			if (Application.systemLanguage==SystemLanguage.Chinese)
			{
				lStartFlagNo=1;
			}
			else if (Application.systemLanguage==SystemLanguage.Hungarian)
			{
				lStartFlagNo=6;
			}
			else if (Application.systemLanguage==SystemLanguage.Icelandic)
			{
				lStartFlagNo=8;
			}
			else if (Application.systemLanguage==SystemLanguage.Italian)
			{
				lStartFlagNo=10;
			}
			else if (Application.systemLanguage==SystemLanguage.Japanese)
			{
				lStartFlagNo=11;
			}
			else if (Application.systemLanguage==SystemLanguage.Portuguese)
			{
				lStartFlagNo=13;
			}
			else if (Application.systemLanguage==SystemLanguage.Romanian)
			{
				lStartFlagNo=14;
			}
			else if (Application.systemLanguage==SystemLanguage.Russian)
			{
				lStartFlagNo=15;
			}
			else if (Application.systemLanguage==SystemLanguage.Arabic)
			{
				lStartFlagNo=16;
			}
			else if (Application.systemLanguage==SystemLanguage.Korean)
			{
				lStartFlagNo=18;
			}
			else if (Application.systemLanguage==SystemLanguage.Spanish)
			{
				lStartFlagNo=19;
			}
			else if (Application.systemLanguage==SystemLanguage.Thai)
			{
				lStartFlagNo=20;
			}
			else if (Application.systemLanguage==SystemLanguage.Turkish)
			{
				lStartFlagNo=21;
			}
			else
			{
				lStartFlagNo=23;
			}
			
			// lStartFlagNo is stored zero-based, so the next line adds 1 back for the one-based
			// location ID. Japanese gives 11, stored as 10, and getLocationLang(11) then returns 3
			// when gDefaultVersion is true.
			lStartFlagNo=lStartFlagNo-1;
			
			PubF.gLang=getLocationLang(lStartFlagNo+1);
			ChangeLang();
        }
    }

    /// <summary>
    /// When gDefaultVersion is false, lLOCID is ignored: the method sets gUserLOCID as a side
    /// effect and returns LangF.gDefaultLang.
    /// </summary>
    public static int getLocationLang(int lLOCID)
	{
		int lLang=0;
		if (LangF.gDefaultVersion==true)
		{
			// 1: Default English, 2: Default Traditional Chinese, 3: Default Japanese 
			switch (lLOCID)
			{
                // Location 1, and 25 to 29, which are above the 24 flags InitFlag fills, map to
                // language 2. Location 5 maps to 4, and any other location maps to 1.
                case 1:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                    lLang=2;
                    break;
                case 11:
                    lLang=3;
                    break;
                case 5:
                    lLang=4;
                    break;
                default:
                    lLang=1;
                    break;
			}
		}
		else 
		{
			gUserLOCID=LangF.gSpecialLOCID;
			lLang=LangF.gDefaultLang;
		}
		return lLang;
	}
	
	/// <summary>
	/// Returns the first active event the horse qualifies for, or 0. It also sets gHorseDetailChamp
	/// to 1 or 0 as a side effect.
	/// </summary>
	public static int CheckHorseChamp (int lHORID)
	{
		int lEvent=0, i=0;
		int lChampEvent=0;
		for (i=1; i<gEventStartDate.Length; i++)
		{
			// Unlike CheckEvent, both text dates must be present, because the birth-date window
			// below parses them.
			if (gEventStartDate[i]!="" && gEventEndDate[i]!="")
			{
				if (gEventActualStartDate[i]<=DateTime.Now && gEventActualEndDate[i]>=DateTime.Now)
				{
					lEvent=gEventEvent[i];
					// A horse is only considered if its birth date falls inside the event's date
					// range, inclusive at both ends.
					if (PubF.StrToDate(gHORBornDate[lHORID])>=PubF.StrToDate(gEventStartDate[i]) && PubF.StrToDate(gHORBornDate[lHORID])<=PubF.StrToDate(gEventEndDate[i]))
					{
						if (lEvent==9) // 5yos
						{
							if (gHORGrade[lHORID]==5)
							{
								// For the age events, both gHORGrade and the value read through
								// getHorseValue must equal the age.
								if (PubF.Val(ComHorseF.getHorseValue(gHORID[lHORID], 0))==5)
                                {
                                    lChampEvent=9;
                                    break;
                                }
							}
						}
						else if (lEvent==10) // Filly
						{
							if (gHORSex[lHORID]=="F")
							{
								lChampEvent=10;
								break;
							}
						}
						else if (lEvent==11) // 1000m
						{
							// The distance events require the horse's range to cover the given
							// span. For event 12, a horse with a range of 1400 to 2000 qualifies
							// because 1400 <= 1600 and 2000 >= 1800.
							if (gHORMinDistance[lHORID]<=1000 && gHORMaxDistance[lHORID]>=1400)
							{
								lChampEvent=11;
								break;
							}
						}
						else if (lEvent==12) // 1600m
						{
							if (gHORMinDistance[lHORID]<=1600 && gHORMaxDistance[lHORID]>=1800)
							{
								lChampEvent=12;
								break;
							}
						}
						else if (lEvent==13) // 1800m
						{
							if (gHORMinDistance[lHORID]<=1800 && gHORMaxDistance[lHORID]>=2400)
							{
								lChampEvent=13;
								break;
							}
						}
						else if (lEvent==14) // 4yos
						{
							if (gHORGrade[lHORID]==4)
							{
								if (PubF.Val(ComHorseF.getHorseValue(gHORID[lHORID], 0))==4)
								{
									lChampEvent=14;
									break;
								}
							}
						}
					}
				}
			}
		}

        if (lChampEvent>0)
        {
            gHorseDetailChamp=1;
        }
        else
        {
            gHorseDetailChamp=0;
        }

		return lChampEvent;
	}
	
	/// <summary>
	/// Returns the numeric code only for the listed decoded values, and 0 for anything else. "13"
	/// gives 13, while "4" or an empty result gives 0.
	/// </summary>
	public static int getSpecialTrain (string lSpecialTrain)
	{
		int lResult=0;
		string lStr="";
		lStr=PubF.DecodeStr(lSpecialTrain);
		switch(lStr)
		{
			case "1":
			case "2":
			case "3":
			case "5":
			case "13":
			case "18":
				lResult=(int)(PubF.Val(lStr));
				break;
		}
		return lResult;
	}
	
	/// <summary>
	/// Matches each of the three receipt numbers against every owned horse. An empty argument never
	/// matches, so a caller can confirm just one kind of purchase.
	/// </summary>
	public static void ConfirmPaidSpec (string lBuyTrainRndNo, string lBuyExtendRndNo, string lBuyFireRndNo)
	{
		int i=0;
		bool lSaveFlag=false;
		for (i=1; i<=gUserNoofHorse; i++)
		{
			// Keeps i inside the per-horse arrays even if gUserNoofHorse is larger.
			if (i>0 && i<gHORName.Length)
			{
				lSaveFlag=false;
				// Reloads horse i before comparing, so that the checks and the save below act on
				// its current values.
				getHorseFromCheckStr(i);
				// The training purchase copies the stored target stats in, and clearing the
				// receipt number stops it from being applied twice.
				if (lBuyTrainRndNo!="" && gHORBuyTrainRndNo[i]==lBuyTrainRndNo)
				{
					gHORMaxSpeed[i]=gHORBMaxSpeed[i];
					gHORTopPower[i]=gHORBTopPower[i];
					gHORStarting[i]=80;
					gHORTurnRound[i]=80;
					gHORControl[i]=80;
					gHORAllowTrain[i]=gHORBAllowTrain[i];
					gHORBuyTrainRndNo[i]="";
					Debug.Log("ConfirmPaidSpec-gHORBuyTrainRndNo[x]="+gHORBuyTrainRndNo[i]);
					lSaveFlag=true;
				}
				// The gHORBuyExtendReady == 0 check and setting it to 1 below make the extension
				// apply only once per horse.
				if (lBuyExtendRndNo!="" && gHORBuyExtendRndNo[i]==lBuyExtendRndNo && gHORBuyExtendReady[i]==0)
				{
					gHORMaxSpeed[i]=gHORBMaxSpeed[i];
					gHORTopPower[i]=gHORBTopPower[i];
					gHORStarting[i]=80;
					gHORTurnRound[i]=80;
					gHORControl[i]=80;
					gHORAllowTrain[i]=gHORBAllowTrain[i];
					Debug.Log ("Old gHORPeriod[x]="+gHORPeriod[i]);
					string lSplitMonth="", lSplitDate="";
					int lTmp=0;
					// gHORPeriod is split into the Left(…,1) part, the Mid(…,2,2) part and a
					// number read by Mid(…,4,2). That number is raised by 10 and capped at 99, so
					// 95 becomes 99.
					lSplitMonth=PubF.Left(gHORPeriod[i],1);
					lSplitDate=PubF.Mid(gHORPeriod[i], 2,2);
					lTmp=(int)PubF.Val(PubF.Mid(gHORPeriod[i], 4,2));
					lTmp=lTmp+10;
					if (lTmp>99)
					{
						lTmp=99;
					}
					// The race age drops by 11 but never goes below 0. For example, 7 becomes 0.
					gHORAgeRace[i]=gHORAgeRace[i]-11;
					if (gHORAgeRace[i]<0)
					{
						gHORAgeRace[i]=0;
					}
					gHORPeriod[i]=lSplitMonth+lSplitDate+PubF.CStr(lTmp);
					Debug.Log ("New gHORPeriod[x]="+gHORPeriod[i]);
					// The first part of the period caps gHORAge at 4, 5 or 6. Any other value
					// leaves the age alone.
					switch (lSplitMonth)
					{
						case "1":
							if (gHORAge[i]>=4)
							{
								gHORAge[i]=4;
							}
							break;
						case "2":
							if (gHORAge[i]>=5)
							{
								gHORAge[i]=5;
							}
							break;
						case "3":
							if (gHORAge[i]>=6)
							{
								gHORAge[i]=6;
							}
							break;
					}
					gHORBuyExtendRndNo[i]="";
					gHORBuyExtendReady[i]=1;
					lSaveFlag=true;
					Debug.Log("ConfirmPaidSpec-gHORBuyExtendRndNo[x]="+gHORBuyExtendRndNo[i]);
				}
				// The receipt number moves to gHORBuyFireOK, with an encoded copy stored beside
				// it.
				if (lBuyFireRndNo!="" && gHORBuyFireRndNo[i]==lBuyFireRndNo)
				{
					gHORBuyFireOK[i]=gHORBuyFireRndNo[i];
					gHORBuyFireSecrityCode[i]=PubF.EncodeStr(gHORBuyFireOK[i]);
					gHORBuyFireRndNo[i]="";
					gHORBuyFireReady[i]=0;
					lSaveFlag=true;
					Debug.Log("ConfirmPaidSpec-gHORBuyFireRndNo[x]="+gHORBuyFireRndNo[i]);
					Debug.Log ("gHORBuyFireOK[x]="+gHORBuyFireOK[i]);
					Debug.Log ("gHORBuyFireSecrityCode[x]="+gHORBuyFireSecrityCode[i]);
				}
				// Saves once per changed horse. The writes come first, and DataSave commits them.
				if (lSaveFlag==true)
				{
					SaveHorseInfo(i);
					ReEncodeData();
					SaveSecurityInfo();
					SaveSystemInfo();
					DataSave();
					
					if (gPaidTrainScreen>0)
					{
						gPaidTrainScreen=0;
					}

					getTrainerMsg();
					ChangePaidTrainButton();
				}
			}
		}
	}

    /// <summary>
    /// Runs only when gBlueFireNoofHorse &gt; 0 and the stored time has passed. Each run clears
    /// every flag and then marks up to gBlueFireNoofHorse random horses.
    /// </summary>
    public static void RandomBlueFireHorse()
    {
        int i=0;
        DateTime lDateTime = new DateTime();
        lDateTime = DateTime.MinValue;
        int lRandomForward=0;
        Debug.Log ("gBlueFireNoofHorse="+gBlueFireNoofHorse);
        if (gBlueFireNoofHorse>0)
        {
            if (PubF.StrToDate(gBlueFireDateTime)<DateTime.Now)
            {
                for (i=1; i<gHORBuyFireReady.Length; i++)
                {
                    gHORBuyFireReady[i]=0;
                }
                // Random picks can repeat, so fewer horses than gBlueFireNoofHorse may end up
                // marked.
                for (i=1; i<=gBlueFireNoofHorse; i++)
                {
                    lRandomForward=(int)(PubF.Int(PubF.Rnd()*gUserNoofHorse)+1);
                    if (lRandomForward>0 && lRandomForward<gHORBuyFireReady.Length)
                    {
                        gHORBuyFireReady[lRandomForward]=1;
                    }
                }
                // The next reshuffle is allowed 55 minutes from now.
                lDateTime = System.DateTime.Now;
                lDateTime = lDateTime.AddMinutes(55);
                gBlueFireDateTime = PubF.DateToStr(lDateTime);
            }
        }
    }

    /// <summary>
    /// Replaces any pending reminders with five new ones, set 1 to 5 days ahead (86400 seconds
    /// apart).
    /// </summary>
    public static void ScheduleNotification ()
    {
        int i=0;
        // Cancels the previous IDs first, so repeated calls do not pile up reminders.
        for (i=1; i<gSchID.Length; i++)
        {
            if (gSchID[i]!=0)
            {               
                EtceteraAndroid.cancelNotification(gSchID[i]);  
                gSchID[i]=0;
            }
        }
        gSchID[1] = EtceteraAndroid.scheduleNotification(86400, LangF.gFBDspName, TxtF.MSG_SchText, "", "", -1);
        gSchID[2] = EtceteraAndroid.scheduleNotification(172800, LangF.gFBDspName, TxtF.MSG_SchText, "", "", -1);
        gSchID[3] = EtceteraAndroid.scheduleNotification(259200, LangF.gFBDspName, TxtF.MSG_SchText, "", "", -1);
        gSchID[4] = EtceteraAndroid.scheduleNotification(345600, LangF.gFBDspName, TxtF.MSG_SchText, "", "", -1);
        gSchID[5] = EtceteraAndroid.scheduleNotification(432000, LangF.gFBDspName, TxtF.MSG_SchText, "", "", -1);
        // Persists gSchID so that a later call, even after a restart, can cancel these reminders.
        SaveSetting();
        DataSave();
    }
}
