// Stand-in for the game's server: the program that runs it until it is killed.
using System;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			string ip = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_IP");
			if (string.IsNullOrEmpty(ip)) ip = "127.0.0.1";
			Server server = Server.Start(ip, Console.WriteLine);
			Console.WriteLine("game server stand-in listening on " + ip + " ports " + string.Join(",", server.Ports));
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
