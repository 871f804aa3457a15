// Stand-in for UnityEngine's Application: a settable persistentDataPath, scene loading through the Engine, OpenURL and Quit recorded for the host.
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		static string s_PersistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "persistent");

		// A folder the host or a test may set; it is created when read.
		public static string persistentDataPath
		{
			get
			{
				Directory.CreateDirectory(s_PersistentDataPath);
				return s_PersistentDataPath;
			}
			set { s_PersistentDataPath = value; }
		}

		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName { get { return Engine.s_LoadedLevelName; } }

		// The load happens at the end of the frame in which allowSceneActivation is true.
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.s_PendingLoad = op;
			Engine.s_PendingLoadName = levelName;
			return op;
		}

		// Opens nothing: the URL is added to Engine.OpenedURLs.
		public static void OpenURL(string url)
		{
			Engine.OpenedURLs.Add(url);
		}

		// Ends nothing: sets Engine.QuitRequested for the host.
		public static void Quit()
		{
			Engine.QuitRequested = true;
		}
	}
}
