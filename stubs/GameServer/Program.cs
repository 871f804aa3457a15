// Stand-in for the game's server: the console program; the first argument is the port on 127.0.0.1 (default 8421).
using System;
using System.Threading;

namespace GameServerStandIn
{
	public static class Program
	{
		/// <summary>
		/// Serves until the process is ended (Ctrl+C or a signal).
		/// </summary>
		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : Server.DEFAULT_PORT;
			new Server().Start(port);
			Console.WriteLine("Game server on http://127.0.0.1:" + port + "/");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
