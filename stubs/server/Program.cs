// The game server stand-in run alone: dotnet run --project stubs/server -- [replies folder] [udp port] [http port]
// Each line typed on standard input (one JSON object) is pushed to the last UDP client.
using System;

namespace StandInServer
{
	static class Program
	{
		static void Main(string[] args)
		{
			string folder = args.Length > 0 ? args[0] : "replies";
			using (var server = new GameServer(folder, args.Length > 1 ? int.Parse(args[1]) : 0, args.Length > 2 ? int.Parse(args[2]) : 0))
			{
				Console.WriteLine("udp 127.0.0.1:" + server.UdpPort + "  http " + server.HttpUrl);
				string line;
				while ((line = Console.ReadLine()) != null)
					if (line.Trim().Length > 0 && !server.Push(line)) Console.WriteLine("no client yet");
			}
		}
	}
}
