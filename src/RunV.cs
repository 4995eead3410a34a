/*
 * Holds the race state that the program shares as static fields, none of them serialized by Unity.
 * RunF.PrepareRace sets the race choice (gRacNo, gRacDistance, gRacClass, gRacINT, gRacLand) and
 * the gate of the user's horse. RunF.CalHorseRunningValue then resets each runner's slots and
 * derives the distance marks, and CalRacTime and SortHorse update times, order and results on each
 * step. Per-horse arrays have gNoofRacingHorse + 1 slots and are used from index 1, so slot 0
 * stays unused.
 */
using System;

using UnityEngine;

[Serializable]
public class RunV : MonoBehaviour
{
	/// <summary>
	/// The array sizes below are taken from this value once, when the class initializes. Changing
	/// it later resizes none of them, and every loop over 1 to gNoofRacingHorse in RunF would then
	/// run past them.
	/// </summary>
	[NonSerialized]
	public static int gNoofRacingHorse=8;
	
	[NonSerialized]
	public static float gTimeElapsed;
	
	[NonSerialized]
	public static float gPI=3.14159265f;
	
	[NonSerialized]
	public static bool gFirstLoad;
	
	[NonSerialized]
	public static bool gGateOpen;
	
	[NonSerialized]
	public static bool[] gHorseAnimationFirstTime=new bool[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static Vector3 gMainCamPos=new Vector3();
	
	[NonSerialized]
	public static Vector3 gMainCamRot=new Vector3();
	
	[NonSerialized]
	public static int gRacNo;
	
	[NonSerialized]
	public static int gRacClass;
	
	[NonSerialized]
	public static int gRacINT;
	
	[NonSerialized]
	public static int gRacLand;
	
	/// <summary>
	/// Race length in metres. RunF scales it by 100, so in a 1600 m race a horse finishes when its
	/// gRunHor reaches 160000.
	/// </summary>
	[NonSerialized]
	public static int gRacDistance;
	
	/// <summary>
	/// A value of 1 is a live race, where SortHorse fixes places in gRacRunResult. Any other value
	/// sorts every horse by distance only.
	/// </summary>
	[NonSerialized]
	public static int gRacMode;
	
	[NonSerialized]
	public static int gRacStatus;
	
	[NonSerialized]
	public static int gRacCountDown;
	
	[NonSerialized]
	public static string gRacStartTime="";
	
	[NonSerialized]
	public static bool gRacControlView;
	
	/// <summary>
	/// CalHorseRunningValue sets the start to 10000 (100 m) and the end to 400 m before the post,
	/// both in 1/100 m. For a 1600 m race the end is 120000.
	/// </summary>
	[NonSerialized]
	public static float gRacControlLFStart;
	
	[NonSerialized]
	public static float gRacControlLFEnd;
	
	[NonSerialized]
	public static int gRacUserControlHorse;
	
	[NonSerialized]
	public static int gRaceListJockeyID;
	
	/// <summary>
	/// A value of 1 means a jockey rides the user's horse: that horse is computer controlled and
	/// gRaceListJockeyID is kept. Otherwise PrepareRace resets the ID to 0.
	/// </summary>
	[NonSerialized]
	public static int gRaceListSelectJockeyAI;
	
	/// <summary>
	/// Marks in 1/100 m at 1200-200k m before the post, for k from 0 to 5. In a 1000 m race the
	/// first mark is (1000-1200)*100 = -20000, which lies before the start.
	/// </summary>
	[NonSerialized]
	public static float[] gRacLastDistance=new float[6];
	
	[NonSerialized]
	public static float[] gRacRunDistance=new float[6];
	
	[NonSerialized]
	public static bool[] gRacComputerControl=new bool[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int[] gRacHORHR=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int[] gRacHORHair=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int[] gRacUserJockeyID=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int[] gRacUserBodyStyle=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int[] gRacUserBodyColour0=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int[] gRacUserBodyColour1=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int[] gRacUserBodyColour2=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int[] gRacUserSleeveStyle=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int[] gRacUserSleeveColour0=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int[] gRacUserSleeveColour1=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int[] gRacUserSleeveColour2=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int[] gRacUserCapStyle=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int[] gRacUserCapColour0=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int[] gRacUserCapColour1=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int[] gRacUserCapColour2=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static string[] gRacUserAction=new string[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static float[] gRacRunHor=new float[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static float[] gRacRunCurSpeed=new float[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static float[] gRacRunTopPower=new float[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static float[] gRacRunCurTopPower=new float[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static float[] gRacRunTime=new float[gNoofRacingHorse+1];
	
	/// <summary>
	/// Indexed by horse: the margin to the next finisher, computed as the time gap divided by
	/// gRunTempInterval, times that next finisher's step speed, then rounded.
	/// </summary>
	[NonSerialized]
	public static long[] gRacRunWinDistance=new long[gNoofRacingHorse+1];
	
	/// <summary>
	/// Indexed by place and holding horse numbers. CalHorseRunningValue zeroes it per runner, and
	/// SortHorse then adds one entry for each new finisher, in order of time.
	/// </summary>
	[NonSerialized]
	public static int[] gRacRunResult=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int[] gRacRunSortHor=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int[] gRacRunSortVer=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int gRacRunTheFastestHorseNo;
	
	[NonSerialized]
	public static int[] gRacRunImageNo=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int[] gRacRunHorseActionNo=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static int[] gRacRunJockeyActionNo=new int[gNoofRacingHorse+1];
	
	[NonSerialized]
	public static string[] gRunHorseAction=new string[12];
	
	[NonSerialized]
	public static string[] gRunJockeyAction=new string[18];
	
	/// <summary>
	/// Milliseconds in one calculation step. CalRacTime adds it to every unfinished horse, and on
	/// the finishing step adds only the fraction needed to reach the post.
	/// </summary>
	[NonSerialized]
	public static float gRunTempInterval;
	
	[NonSerialized]
	public static int gResultRunNo;
	
	[NonSerialized]
	public static float gResultRaceTime;
	
	[NonSerialized]
	public static int gResultJockeyID;
	
	[NonSerialized]
	public static int gResultHORID;
	
	[NonSerialized]
	public static float gRunGrass1000StartX=17381.2f;
	
	[NonSerialized]
	public static float gRunGrass1000StartZ=75000;
	
	[NonSerialized]
	public static float gRunGrass1200StartX=47381.2f;
	
	[NonSerialized]
	public static float gRunGrass1200StartZ=62000;
	
	[NonSerialized]
	public static float gRunGrass1400StartX=47381.2f;
	
	[NonSerialized]
	public static float gRunGrass1400StartZ=82000;
	
	[NonSerialized]
	public static float gRunGrass1600StartX=47381.2f;
	
	[NonSerialized]
	public static float gRunGrass1600StartZ=102000;
	
	[NonSerialized]
	public static float gRunGrass1800StartX=17381.2f;
	
	[NonSerialized]
	public static float gRunGrass1800StartZ=85000;
	
	[NonSerialized]
	public static float gRunGrass2000StartX=17381.2f;
	
	[NonSerialized]
	public static float gRunGrass2000StartZ=65000;
	
	[NonSerialized]
	public static float gRunGrass2200StartX=17381.2f;
	
	[NonSerialized]
	public static float gRunGrass2200StartZ=95000;
	
	[NonSerialized]
	public static float gRunGrass2400StartX=17381.2f;
	
	[NonSerialized]
	public static float gRunGrass2400StartZ=70000;
	
	[NonSerialized]
	public static float gRunDirt1200StartX=45381.2f;
	
	[NonSerialized]
	public static float gRunDirt1200StartZ=64000;
	
	[NonSerialized]
	public static float gRunDirt1650StartX=19381.2f;
	
	[NonSerialized]
	public static float gRunDirt1650StartZ=98000;
	
	[NonSerialized]
	public static float gRunDirt1800StartX=19381.2f;
	
	[NonSerialized]
	public static float gRunDirt1800StartZ=88000;
	
	[NonSerialized]
	public static float gRunDirt2000StartX=19381.2f;
	
	[NonSerialized]
	public static float gRunDirt2000StartZ=68000;
}
