using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A test's session. The game keeps static state, as engine games do, so each start of the program
/// runs in a fresh load of its assemblies (as a new process would), on this test's own
/// persistentDataPath; a second start on the same data is a restart.
/// </summary>
public abstract class GameTest : IDisposable
{
	static readonly string[] s_ProgramAssemblies = { "Game", "Stubs", "Host", "GameServer", "Tests", "LitJson" };

	protected string dataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	GameServerStandIn.Server m_Server;

	public void Dispose()
	{
		try { Directory.Delete(dataPath, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
	}

	/// <summary>
	/// Called first in a test: outside a fresh load of the program, runs the calling test method again
	/// inside one and returns true (the caller then returns); inside, returns false and the test goes on.
	/// </summary>
	protected bool InNewProcess([CallerMemberName] string method = null)
	{
		if (AssemblyLoadContext.GetLoadContext(GetType().Assembly) != AssemblyLoadContext.Default)
			return false;
		NewProcess(method);
		return true;
	}

	/// <summary>Runs the named method of this test class in a fresh load of the program on this test's data.</summary>
	protected void NewProcess(string method)
	{
		ProgramContext context = new ProgramContext();
		try
		{
			Type type = context.LoadFromAssemblyName(GetType().Assembly.GetName()).GetType(GetType().FullName);
			object test = Activator.CreateInstance(type);
			Type baseType = type;
			while (baseType.FullName != typeof(GameTest).FullName)
				baseType = baseType.BaseType;
			baseType.GetField("dataPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(test, dataPath);
			baseType.GetMethod("RunInside", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(test, new object[] { method });
		}
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
		finally
		{
			context.Unload();
		}
	}

	void RunInside(string method)
	{
		Directory.CreateDirectory(dataPath);
		try
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
		}
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
		finally
		{
			if (m_Server != null)
				m_Server.Stop();
			Engine.Reset();
		}
	}

	class ProgramContext : AssemblyLoadContext
	{
		public ProgramContext() : base(true) { }

		protected override Assembly Load(AssemblyName name)
		{
			if (!s_ProgramAssemblies.Contains(name.Name))
				return null;
			return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
		}
	}

	/// <summary>The game server's address in the game's settings (constants.txt).</summary>
	protected static string ServerUrl()
	{
		string text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "data_files", "constants.txt"));
		return LitJson.JsonMapper.ToObject(text)["GAME_SERVER_URL"].ToString();
	}

	/// <summary>Starts the game-server stand-in on the port of the game's settings (127.0.0.1).</summary>
	protected void StartServer()
	{
		m_Server = new GameServerStandIn.Server();
		m_Server.Start(new Uri(ServerUrl()).Port);
	}

	/// <summary>Starts the program on this test's data and runs frames until the main menu shows.</summary>
	protected void Start(bool tutorialDone = true)
	{
		if (tutorialDone)
		{
			Application.persistentDataPath = dataPath;
			new Database.Objects.PlayerConfig().TutorialFinished = true;
		}
		Session.Start(dataPath);
		Assert.True(Session.WaitForMainMenu(), Session.Screen());
	}

	/// <summary>Steps frames (with short sleeps, so network replies can arrive) until the condition holds.</summary>
	protected static bool WaitUntil(Func<bool> condition, float maxSeconds = 10f)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(maxSeconds);
		while (!condition())
		{
			if (DateTime.UtcNow > end)
				return false;
			Session.Step();
			Thread.Sleep(2);
		}
		return true;
	}

	/// <summary>Runs frames of game time, without waiting for the network, until the condition holds; false if it does not within the time.</summary>
	protected static bool StepUntil(Func<bool> condition, float maxSeconds)
	{
		for (int i = 0; i < (int)(maxSeconds / Session.FRAME_TIME) && !condition(); i++)
			Session.Step();
		return condition();
	}

	/// <summary>
	/// Plays a run without touching the screen until it ends, then runs half a second more for the
	/// screens its end opens (game over or mission complete, rate, ads, video offer).
	/// </summary>
	protected static void PlayUntilRunEnds()
	{
		Click("PlayButton");
		StepUntilRunEnds();
		Session.Frames(0.5f);
	}

	/// <summary>
	/// Steps frames of the run under way, with no input, up to the frame it ends: the game is back in
	/// its menu state, the run saved and the game over or mission-complete screen opened.
	/// </summary>
	protected static void StepUntilRunEnds()
	{
		Assert.True(StepUntil(() => Session.Game.GetState() == Core.States.MainMenu, 60f), Session.Screen());
		Assert.True(Session.IsOnScreen("GameOverPanel") || Session.IsOnScreen("MissionCompletePanel"), Session.Screen());
	}

	protected static void Click(string name)
	{
		Assert.True(Session.Click(name), "no clickable " + name + " on\n" + Session.Screen());
		Session.Frames(0.5f);
	}

	/// <summary>The text of the active label of that object name; with a panel name, of the one inside that panel on screen.</summary>
	protected static string Text(string objectName, string panelName = null)
	{
		GameObject panel = panelName == null ? null : GameObject.Find(panelName);
		Assert.True(panelName == null || panel != null, "no panel " + panelName + " on\n" + Session.Screen());
		UILabel[] labels = panel == null ? UnityEngine.Object.FindObjectsOfType(typeof(UILabel)).Cast<UILabel>().ToArray() : panel.GetComponentsInChildren<UILabel>();
		UILabel label = labels.FirstOrDefault(l => l.gameObject.activeInHierarchy && l.name == objectName);
		Assert.True(label != null, "no label " + objectName + " on\n" + Session.Screen());
		return label.text;
	}
}
