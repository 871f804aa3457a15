// Stand-in for UnityEngine's Debug: messages go to Engine.LogWriter (standard error unless the host changes it).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message) { Engine.LogWriter.WriteLine(message); }
		public static void LogError(object message) { Engine.LogWriter.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Engine.LogWriter.WriteLine("Exception: " + exception); }
	}
}
