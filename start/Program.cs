/*
 * Runs the game without a screen, driven by a script of text commands. Setup registers each scene
 * with the scripts it holds and sets the server address. Run then opens the Logo scene and carries
 * out one command per input line. It stops when input ends, on quit, or once Player reports a quit
 * request. Main connects Run to the console.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Start
{
	// The interactive player runs at 60 frames a second, as a phone does.
	public const float FrameStep = 1f / 60f;

	// The player's scene list: which scripts each scene holds.
	public static void Setup()
	{
		Player.AddScene("Logo", typeof(LogoScrF));
		Player.AddScene("HorseInfo", typeof(HorseInfoF), typeof(InAppF), typeof(New_ResultLogger));
		Player.AddScene("BuyHorse", typeof(BuyHorseF));
		Player.AddScene("Shop", typeof(ShopF), typeof(InAppF), typeof(New_ResultLogger));
		Player.AddScene("Message", typeof(MessageF));
		Player.AddScene("Race", typeof(MainF));

		string ip = Environment.GetEnvironmentVariable("GAME_SERVER_IP");
		// An unset or empty GAME_SERVER_IP falls back to the loopback address.
		LangF.gSysIPAddress = string.IsNullOrEmpty(ip) ? "127.0.0.1" : ip;
	}

	// Reads commands a line each: frames N, click X Y, type TEXT, wait S, screen, quit.
	public static void Run(TextReader input, TextWriter output)
	{
		// Setup must come before Open, so that the Logo scene is registered and LangF's address is
		// set before the first scene loads.
		Setup();
		Player.Step = FrameStep;
		Player.Open("Logo");
		string line;
		while (!Player.QuitRequested && (line = input.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0) continue;
			int sp = line.IndexOf(' ');
			string cmd = sp < 0 ? line : line.Substring(0, sp);
			// arg keeps the whole remainder, spaces included, for type. a splits it on spaces and
			// tabs for the numeric commands, so "click 10 20" gives a = ["10", "20"].
			string arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
			string[] a = arg.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			try
			{
				switch (cmd)
				{
					case "frames":
						Player.Frames(int.Parse(a[0], CultureInfo.InvariantCulture));
						break;
					case "click":
						Player.Click(float.Parse(a[0], CultureInfo.InvariantCulture), float.Parse(a[1], CultureInfo.InvariantCulture));
						break;
					case "type":
						Player.Type(arg);
						break;
					case "wait":
						// Seconds become milliseconds of real time, not frames: "wait 1.5" sleeps
						// 1500 ms.
						Thread.Sleep((int)(double.Parse(a[0], CultureInfo.InvariantCulture) * 1000));
						break;
					case "screen":
						output.Write(Player.Screen());
						break;
					case "quit":
						return;
					default:
						output.WriteLine("unknown command: " + cmd);
						break;
				}
			}
			catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is InvalidOperationException)
			{
				// A missing argument (IndexOutOfRange on a) or an unparsable number is reported,
				// and the loop goes on. Any other exception ends Run.
				output.WriteLine(cmd + ": " + ex.Message);
			}
			// Flushing after every command lets a driving process read each answer before it sends
			// the next line.
			output.Flush();
		}
	}
}

public static class Program
{
	public static void Main()
	{
		Start.Run(Console.In, Console.Out);
	}
}
