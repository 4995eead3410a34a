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
		FreshStatics();
		Start.Setup();
		if (withServer) Server = GameServer.Server.Start(LangF.gSysIPAddress);
		Player.Open("Logo");
	}

	// The game opened again while the server stand-in runs on with its accounts; lostSave: on an empty saved game.
	public static void Reopen(bool lostSave = false)
	{
		GameServer.Server server = Server;
		Server = null;
		if (lostSave) NewGame(false);
		else Restart(false);
		Server = server;
	}

	static readonly Dictionary<FieldInfo, object> sStartStatics = new Dictionary<FieldInfo, object>();

	// The game's statics as a new process has them: taken at the first start, put back at each later one.
	static void FreshStatics()
	{
		foreach (Type t in typeof(HorseInfoF).Assembly.GetTypes())
		{
			if (t.ContainsGenericParameters) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsLiteral || f.IsInitOnly) continue;
				if (sStartStatics.TryGetValue(f, out object v)) f.SetValue(null, Copy(v));
				else sStartStatics[f] = Copy(f.GetValue(null));
			}
		}
	}

	static object Copy(object v)
	{
		if (v is List<string> l) return new List<string>(l);
		if (!(v is Array a)) return v;
		Array c = (Array)a.Clone();
		if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
			for (int i = 0; i < c.Length; i++) c.SetValue(Copy(c.GetValue(i)), i);
		return c;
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

	// A new player's stable with the login answered and its messages closed, taking clicks.
	public static void ToOpenStable()
	{
		NewGame();
		ToStable();
		while (MsgBoxF.gMessageMode > 0) { CloseMessage(); Player.Frames(5); }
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
