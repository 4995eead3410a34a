/*
 * Keeps fixed tables of horses, jockeys and races as comma-separated rows, plus shirt colours, and
 * reads them by row number and field. Row 0 of each table is empty, so rows are numbered from 1.
 * The three public getters all pass through getValue, which splits a row on commas and gives ""
 * for any row or field out of range. RandomShirt builds a shirt text whose styles and colours stay
 * inside gNoofShirtStyle and gJockeyColor.
 */
using System;
using UnityEngine;

public class ComHorseF : MonoBehaviour
{
	// Horse: stars, name (English, Traditional Chinese, Japanese, Simplified Chinese), body (13 is gold), hair
	[NonSerialized] public static string[] gComHorse = new string[] {
		"",
		"1,Morning Dew,晨露,アサツユ,晨露,1,1",
		"1,Little Pebble,小石子,コイシ,小石子,2,2",
		"2,River Song,河之歌,カワノウタ,河之歌,3,3",
		"2,Green Meadow,青草地,アオノハラ,青草地,4,4",
		"2,Autumn Leaf,秋葉,アキノハ,秋叶,5,5",
		"3,Swift Wind,疾風,ハヤテ,疾风,6,6",
		"3,Silver Arrow,銀箭,ギンノヤ,银箭,7,1",
		"3,Night Runner,夜行者,ヨルノカゼ,夜行者,8,2",
		"4,Thunder Hoof,雷蹄,ライテイ,雷蹄,9,3",
		"4,Iron Heart,鐵心,テッシン,铁心,10,4",
		"4,Blue Flame,藍焰,アオホノオ,蓝焰,11,5",
		"5,Star Chaser,追星,ホシオイ,追星,12,6",
		"5,Golden Crown,金冠,キンノカンムリ,金冠,13,5",
		"5,Golden Sun,金陽,キンノタイヨウ,金阳,13,6"
	};

	// Jockey: stars, name (English, Traditional Chinese, Japanese, Simplified Chinese), cut in percent
	[NonSerialized] public static string[] gComJockey = new string[] {
		"",
		"1,T. Brown,白湯,ブラウン,白汤,5",
		"2,K. Lee,李健,リー,李健,8",
		"2,M. Sato,佐藤,サトウ,佐藤,8",
		"3,J. Moore,摩亞,ムーア,摩亚,10",
		"3,A. Chan,陳安,チャン,陈安,10",
		"4,R. Silva,施華,シルバ,施华,15",
		"5,D. Grant,葛蘭,グラント,葛兰,20"
	};

	// Race: name (English, Traditional Chinese, Japanese, Simplified Chinese), distance, land (1 grass, 3 dirt),
	// grade, international flag, first prize, second/third prize
	[NonSerialized] public static string[] gRaceList = NewRaceList();

	// Shirt colours by number
	[NonSerialized] public static Color[] gJockeyColor = new Color[] {
		new Color(1f, 1f, 1f, 1f),
		new Color(0.1f, 0.1f, 0.1f, 1f),
		new Color(0.85f, 0.1f, 0.1f, 1f),
		new Color(0.1f, 0.3f, 0.85f, 1f),
		new Color(0.1f, 0.65f, 0.2f, 1f),
		new Color(0.95f, 0.85f, 0.1f, 1f),
		new Color(1f, 0.5f, 0.05f, 1f),
		new Color(0.55f, 0.2f, 0.75f, 1f),
		new Color(1f, 0.6f, 0.75f, 1f),
		new Color(0.5f, 0.85f, 1f, 1f),
		new Color(0.5f, 0.3f, 0.1f, 1f),
		new Color(0.55f, 0.55f, 0.55f, 1f),
		new Color(0.05f, 0.1f, 0.4f, 1f),
		new Color(0.5f, 0f, 0.1f, 1f),
		new Color(0.6f, 0.85f, 0.2f, 1f),
		new Color(0.85f, 0.7f, 0.4f, 1f)
	};

	/// <summary>
	/// Shirt styles are numbered 1 to this value; RandomShirt picks among them.
	/// </summary>
	public const int gNoofShirtStyle = 4;

	/// <summary>
	/// Fields are the four names (0 to 3), then distance (4), land (5), grade (6), flag (7) and the
	/// two prizes (8, 9); getRaceListValue(3, 5) gives "3", a dirt race.
	/// </summary>
	private static string[] NewRaceList()
	{
		string[] lList = new string[46];
		int i = 0;
		// Every slot starts as "", so only rows 1 to 15 and 45 hold races and any other number
		// reads as an empty row.
		for (i = 0; i < lList.Length; i++) lList[i] = "";
		lList[1] = "Maiden Plate,新馬賽,新馬戦,新马赛,1000,1,1,0,10,3";
		lList[2] = "Novice Stakes,新秀賽,ノービスS,新秀赛,1200,1,2,0,12,4";
		lList[3] = "Dirt Sprint,泥地短途賽,ダートスプリント,泥地短途赛,1200,3,2,0,12,4";
		lList[4] = "Class 3 Handicap,第三班讓賽,3クラスハンデ,第三班让赛,1400,1,3,0,15,5";
		lList[5] = "Dirt Handicap,泥地讓賽,ダートハンデ,泥地让赛,1650,3,3,0,15,5";
		lList[6] = "Class 4 Mile,第四班一哩賽,4クラスマイル,第四班一哩赛,1600,1,4,0,18,6";
		lList[7] = "Dirt Mile,泥地一哩賽,ダートマイル,泥地一哩赛,1800,3,4,0,18,6";
		lList[8] = "Class 5 Stakes,第五班錦標,5クラスS,第五班锦标,1800,1,5,0,20,7";
		lList[9] = "Dirt Stakes,泥地錦標,ダートS,泥地锦标,2000,3,5,0,20,7";
		lList[10] = "Sprint Cup (G3),短途盃(三級賽),スプリントC(G3),短途杯(三级赛),1200,1,6,0,30,10";
		lList[11] = "Mile Cup (G3),一哩盃(三級賽),マイルC(G3),一哩杯(三级赛),1600,1,6,0,30,10";
		lList[12] = "Classic Cup (G2),經典盃(二級賽),クラシックC(G2),经典杯(二级赛),2000,1,7,0,40,14";
		lList[13] = "Dirt Cup (G2),泥地盃(二級賽),ダートC(G2),泥地杯(二级赛),2000,3,7,0,40,14";
		lList[14] = "Gold Cup (G1),金盃(一級賽),ゴールドC(G1),金杯(一级赛),2400,1,8,0,60,20";
		lList[15] = "International Cup (G1),國際盃(一級賽),国際C(G1),国际杯(一级赛),2000,1,8,1,80,25";
		lList[45] = "Derby (G1),打吡大賽(一級賽),ダービー(G1),打吡大赛(一级赛),2400,1,8,0,100,30";
		return lList;
	}

	/// <summary>
	/// Example: getValue(gComHorse, 13, 5) splits the Golden Crown row into seven fields and gives
	/// field 5, "13", the gold body.
	/// </summary>
	private static string getValue(string[] lList, int lNo, int lField)
	{
		string[] lArr;
		// Row 0, an empty row and a number past the table all give "" instead of throwing.
		if (lNo < 1 || lNo >= lList.Length || lList[lNo] == "") return "";
		lArr = lList[lNo].Split(',');
		// A field past the row's end also gives "", e.g. field 6 of a jockey row, which has fields
		// 0 to 5.
		if (lField < 0 || lField >= lArr.Length) return "";
		return lArr[lField];
	}

	public static string getHorseValue(int lHHCNo, int lField)
	{
		return getValue(gComHorse, lHHCNo, lField);
	}

	public static string getJockeyValue(int lJockeyID, int lField)
	{
		return getValue(gComJockey, lJockeyID, lField);
	}

	public static string getRaceListValue(int lRacNo, int lField)
	{
		return getValue(gRaceList, lRacNo, lField);
	}

	public static Color getJockeyColor(int lColour)
	{
		// Any number outside 0 to 15 falls back to colour 0, white.
		if (lColour < 0 || lColour >= gJockeyColor.Length) lColour = 0;
		return gJockeyColor[lColour];
	}

	/// <summary>
	/// Twelve fields, each followed by PubF.gSep: cap style and three colours, body style and three
	/// colours, sleeve style and three colours. Styles run from 1 to gNoofShirtStyle.
	/// </summary>
	public static string RandomShirt()
	{
		// Three groups in the order cap, body, sleeve; each is a style Int(Rnd()*4)+1, 1 to 4,
		// then three colour numbers Int(Rnd()*16), 0 to 15, so the text looks like "2^5^0^13^..."
		// and ends with a separator.
		string lShirt = string.Empty;
		int i = 0, j = 0;
		for (i = 1; i <= 3; i++)
		{
			lShirt = lShirt + PubF.CStr((int)PubF.Int(PubF.Rnd() * gNoofShirtStyle) + 1) + PubF.gSep;
			for (j = 1; j <= 3; j++)
			{
				lShirt = lShirt + PubF.CStr((int)PubF.Int(PubF.Rnd() * gJockeyColor.Length)) + PubF.gSep;
			}
		}
		return lShirt;
	}
}
