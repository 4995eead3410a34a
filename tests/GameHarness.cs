using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the start does: its scene table, a fresh saved game, and the server stand-in on loopback.
public static class GameHarness
{
	public static GameServer.Server Server;

	// A new player's game: empty PlayerPrefs, the server stand-in (when asked), the Logo scene opened.
	public static void NewGame(bool withServer = true)
	{
		string prefs = Path.Combine(Path.GetTempPath(), "horse-test-" + Guid.NewGuid().ToString("N") + ".prefs");
		Environment.SetEnvironmentVariable("GAME_PREFS", prefs);
		Restart(withServer);
	}

	// The same saved game opened again, as after quitting the program.
	public static void Restart(bool withServer = true)
	{
		StopServer();
		Player.Reset();
		ResetStatics();
		LogoScrF.gHorseInfoFirstLoad = true;
		RunV.gTimeElapsed = 0;
		DataProcF.gShowConnectBar = false;
		MsgBoxF.gShowLoadingBar = false;
		MsgBoxF.gMessageMode = 0;
		Start.Setup();
		if (withServer) Server = GameServer.Server.Start(LangF.gSysIPAddress);
		Player.Open("Logo");
	}

	// A new program finds the game's static fields at their first values, not the last run's.
	static Dictionary<FieldInfo, object> sFirstValues;

	static void ResetStatics()
	{
		if (sFirstValues == null)
		{
			sFirstValues = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(HorseInfoF).Assembly.GetTypes())
				if (!t.ContainsGenericParameters)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly) sFirstValues[f] = CopyValue(f.GetValue(null));
		}
		foreach (KeyValuePair<FieldInfo, object> p in sFirstValues) p.Key.SetValue(null, CopyValue(p.Value));
	}

	static object CopyValue(object value)
	{
		if (value is Array a) return a.Clone();
		if (value is List<string> l) return new List<string>(l);
		return value;
	}

	public static void StopServer()
	{
		if (Server != null) Server.Stop();
		Server = null;
	}

	// Runs frames until the condition holds; fails after the given number of frames.
	public static void RunUntil(Func<bool> done, int maxFrames = 2000)
	{
		for (int i = 0; i < maxFrames; i++)
		{
			if (done()) return;
			Player.Frame();
			if (DataProcF.gShowConnectBar) System.Threading.Thread.Sleep(2);
		}
		Assert.True(done(), "condition not reached in " + maxFrames + " frames");
	}

	// From the Logo scene to the stable with the login answered.
	public static void ToStable()
	{
		RunUntil(() => Player.Scene == "HorseInfo");
		Player.Frame();
		RunUntil(() => !DataProcF.gShowConnectBar && !MsgBoxF.gShowLoadingBar);
		Player.Frames(12);
	}

	// Closes an open message box with its first button (OK or Yes).
	public static void CloseMessage(bool yes = true)
	{
		Assert.NotEqual(0, MsgBoxF.gMessageMode);
		if (MsgBoxF.gMessageMode == 1 || yes) Player.Click(800, 300);
		else Player.Click(800, 350);
	}

	public static bool Shows(string text)
	{
		return Player.Screen().Contains(text);
	}
}
