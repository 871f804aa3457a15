using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The console host: starts the loader scene, runs frames until the main menu shows, then reads
/// commands from standard input and prints what the screen shows after each.
/// Usage: Host [persistentDataPath] (else $GAME_DATA_PATH, else ./persistent).
/// </summary>
public static class Program
{
	const string HELP = "commands: click NAME | swipe left|right|up|down | tap | wait SECONDS | back | screen | quit";
	// Frames run after a click or the back key, so tweens and invokes of the new screen settle.
	const float SETTLE_SECONDS = 0.5f;

	static int s_ReportedExceptions;

	public static int Main(string[] args)
	{
		string path = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_DATA_PATH");
		if (string.IsNullOrEmpty(path))
			path = Path.Combine(Directory.GetCurrentDirectory(), "persistent");
		path = Path.GetFullPath(path);
		Directory.CreateDirectory(path);

		// The game's log goes to a file; exceptions are summed up on the console after each command.
		StreamWriter log = new StreamWriter(Path.Combine(path, "log.txt"), false);
		log.AutoFlush = true;
		Engine.LogWriter = log;

		Console.WriteLine("data: " + path + " (log: log.txt)");
		Session.RealTime = true;
		Session.Start(path);
		Print();
		if (!Session.WaitForMainMenu())
			Console.WriteLine("! the main menu did not show within 30 s");
		Print();
		Console.WriteLine(HELP);

		bool echo = Console.IsInputRedirected;
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0)
				continue;
			if (echo)
				Console.WriteLine("> " + line);
			if (line == "quit")
				break;
			if (Run(line))
				Print();
		}
		log.Flush();
		return 0;
	}

	// One command; false when nothing was done.
	static bool Run(string line)
	{
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string argument = space < 0 ? "" : line.Substring(space + 1).Trim();
		try
		{
			switch (command)
			{
				case "click":
					if (!Session.Click(argument))
					{
						Console.WriteLine("! nothing clickable named '" + argument + "'");
						return false;
					}
					Session.Frames(SETTLE_SECONDS);
					return true;
				case "swipe":
					Session.Swipe(argument);
					return true;
				case "tap":
					Session.Tap();
					return true;
				case "wait":
					Session.Frames(float.Parse(argument, System.Globalization.CultureInfo.InvariantCulture));
					return true;
				case "back":
					Session.Back();
					Session.Frames(SETTLE_SECONDS);
					return true;
				case "screen":
					return true;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("! " + e.Message);
			return false;
		}
		Console.WriteLine(HELP);
		return false;
	}

	static void Print()
	{
		for (; s_ReportedExceptions < Engine.Exceptions.Count; s_ReportedExceptions++)
		{
			Exception e = Engine.Exceptions[s_ReportedExceptions];
			string where = e.StackTrace == null ? "" : e.StackTrace.Split('\n').First().Trim();
			Console.WriteLine("! " + e.GetType().Name + ": " + e.Message + " " + where);
		}
		Console.Write(Session.Screen());
		Console.WriteLine();
	}
}
