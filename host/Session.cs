using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// Drives a session as the engine and a player would: loads the loader scene, steps frames of
/// 1/30 s, clicks buttons by name, turns swipes and taps into Input.touches over frames, presses
/// the back key, and describes what the screen shows. The console host and the tests use it alike.
/// </summary>
public static class Session
{
	public const float FRAME_TIME = 1f / 30f;
	// A swipe moves the finger this far, well over GameInput's larger threshold (about 110 px on the default screen).
	const float SWIPE_PIXELS = 300f;

	/// <summary>
	/// When true, frames run no faster than the engine's real time (30 a second), so replies from
	/// the network arrive within the game time they would take; the console host sets it, tests
	/// may leave it off.
	/// </summary>
	public static bool RealTime;

	static readonly Stopwatch s_Clock = Stopwatch.StartNew();
	static double s_NextFrameAt;

	/// <summary>
	/// A fresh start: clears the engine, sets Application.persistentDataPath (null keeps the current
	/// one), registers the scenes, loads "Loader" and runs its first frame (tip and progress shown).
	/// Once per process, as a launch on a device: the game's static state (Pool, Road, BaseData,
	/// Tutorial, ...) outlives Engine.Reset, so a second start in the same process is not fresh.
	/// </summary>
	public static void Start(string persistentPath)
	{
		// The game parses its data files with float.Parse; a device reads them with "." as the separator.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		if (persistentPath != null)
			Application.persistentDataPath = persistentPath;
		Scenes.Register();
		Engine.LoadScene(Scenes.LOADER);
		Step();
	}

	/// <summary>Steps frames until the main menu (MainPanel) is on screen; false if it is not after maxSeconds.</summary>
	public static bool WaitForMainMenu(float maxSeconds = 30f)
	{
		for (int i = 0; i < FrameCount(maxSeconds); i++)
		{
			if (IsOnScreen("MainPanel"))
				return true;
			Step();
		}
		return IsOnScreen("MainPanel");
	}

	public static void Step()
	{
		if (RealTime)
		{
			double now = s_Clock.Elapsed.TotalSeconds;
			if (now < s_NextFrameAt)
				Thread.Sleep(TimeSpan.FromSeconds(s_NextFrameAt - now));
			s_NextFrameAt = Math.Max(now, s_NextFrameAt) + FRAME_TIME;
		}
		Engine.Step(FRAME_TIME);
	}

	/// <summary>Runs frames of 1/30 s for the given time.</summary>
	public static void Frames(float seconds)
	{
		int n = FrameCount(seconds);
		for (int i = 0; i < n; i++)
			Step();
	}

	static int FrameCount(float seconds)
	{
		return Math.Max(1, (int)Math.Round(seconds / FRAME_TIME));
	}

	/// <summary>
	/// Clicks the clickable object of that name on screen, as NGUI does: the OnClick message goes to
	/// its scripts (a UIButton runs its onClick). "NAME#n" picks the n-th of that name in screen
	/// order; plain "NAME" the topmost. Then one frame runs. False if nothing of that name can be clicked.
	/// </summary>
	public static bool Click(string name)
	{
		GameObject target = FindClickable(name);
		if (target == null)
			return false;
		target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		Step();
		return true;
	}

	/// <summary>A swipe of 300 px from the screen centre over three frames (Began, Moved, Ended): "left", "right", "up" or "down".</summary>
	public static void Swipe(string direction)
	{
		Vector2 delta;
		switch (direction)
		{
			case "left": delta = new Vector2(-SWIPE_PIXELS, 0f); break;
			case "right": delta = new Vector2(SWIPE_PIXELS, 0f); break;
			case "up": delta = new Vector2(0f, SWIPE_PIXELS); break;
			case "down": delta = new Vector2(0f, -SWIPE_PIXELS); break;
			default: throw new ArgumentException("swipe left|right|up|down");
		}
		Vector2 start = Centre();
		Touch(start, TouchPhase.Began);
		Touch(new Vector2(start.x + delta.x / 2f, start.y + delta.y / 2f), TouchPhase.Moved);
		Touch(new Vector2(start.x + delta.x, start.y + delta.y), TouchPhase.Ended);
	}

	/// <summary>A tap at the screen centre: Began, then Ended on the next frame.</summary>
	public static void Tap()
	{
		Vector2 at = Centre();
		Touch(at, TouchPhase.Began);
		Touch(at, TouchPhase.Ended);
	}

	/// <summary>The back key (Escape): pressed for one frame, released on the next.</summary>
	public static void Back()
	{
		Engine.SetKey(KeyCode.Escape, true);
		Step();
		Engine.SetKey(KeyCode.Escape, false);
		Step();
	}

	static Vector2 Centre()
	{
		return new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);
	}

	static void Touch(Vector2 position, TouchPhase phase)
	{
		UnityEngine.Touch t = new UnityEngine.Touch();
		t.position = position;
		t.phase = phase;
		Engine.SetTouches(t);
		Step();
	}

	// ---- what the screen shows ----

	/// <summary>The Game of the Main scene, or null (in the loader).</summary>
	public static Game Game
	{
		get
		{
			GameObject go = GameObject.Find("_Game");
			return go == null ? null : go.GetComponent<Game>();
		}
	}

	/// <summary>The panel the GuiController holds as current, or null.</summary>
	public static GameObject CurrentPanel()
	{
		GuiController gui = UnityEngine.Object.FindObjectOfType<GuiController>();
		return gui == null ? null : gui.GetCurrentPanel();
	}

	/// <summary>The panels on screen: active objects with a UIPanel that sit in no other panel, by depth, then scene order.</summary>
	public static List<GameObject> Panels()
	{
		List<GameObject> panels = new List<GameObject>();
		foreach (GameObject root in Engine.RootObjects)
			CollectPanels(root.transform, panels);
		return panels.Select((p, i) => new KeyValuePair<GameObject, int>(p, i))
			.OrderBy(p => p.Key.GetComponent<UIPanel>().depth).ThenBy(p => p.Value)
			.Select(p => p.Key).ToList();
	}

	static void CollectPanels(Transform t, List<GameObject> panels)
	{
		if (!t.gameObject.activeInHierarchy)
			return;
		if (t.GetComponent<UIPanel>() != null)
		{
			panels.Add(t.gameObject);
			return;
		}
		foreach (Transform child in t)
			CollectPanels(child, panels);
	}

	/// <summary>True while an active panel of that name is on screen.</summary>
	public static bool IsOnScreen(string panelName)
	{
		return Panels().Any(p => p.name == panelName);
	}

	/// <summary>The active objects inside a panel, depth first.</summary>
	static List<GameObject> ActiveObjects(GameObject panel)
	{
		return VisibleObjects(panel).Select(p => p.Key).ToList();
	}

	// The active objects inside a panel, depth first, each with its alpha as NGUI draws it:
	// the product of its own and its enclosing widgets' and panels' alpha.
	static List<KeyValuePair<GameObject, float>> VisibleObjects(GameObject panel)
	{
		List<KeyValuePair<GameObject, float>> list = new List<KeyValuePair<GameObject, float>>();
		Collect(panel.transform, 1f, list);
		return list;
	}

	static void Collect(Transform t, float alpha, List<KeyValuePair<GameObject, float>> list)
	{
		if (!t.gameObject.activeInHierarchy)
			return;
		UIRect rect = t.GetComponent<UIRect>();
		if (rect != null)
			alpha *= rect.alpha;
		list.Add(new KeyValuePair<GameObject, float>(t.gameObject, alpha));
		foreach (Transform child in t)
			Collect(child, alpha, list);
	}

	/// <summary>
	/// Clickable as NGUI would click it: an enabled UIButton, or an enabled script with an OnClick
	/// method; a disabled collider on the object blocks the click.
	/// </summary>
	static bool IsClickable(GameObject go)
	{
		UIButton button = go.GetComponent<UIButton>();
		if (button != null)
			return button.isEnabled;
		Collider col = go.GetComponent<Collider>();
		if (col != null && !col.enabled)
			return false;
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			if (mb.enabled && HasOnClick(mb.GetType()))
				return true;
		}
		return false;
	}

	static bool HasOnClick(Type type)
	{
		for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
		{
			MethodInfo m = t.GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (m != null)
				return true;
		}
		return false;
	}

	/// <summary>The clickable objects on screen, in screen order (bottom panel first).</summary>
	public static List<GameObject> Clickables()
	{
		List<GameObject> list = new List<GameObject>();
		foreach (GameObject panel in Panels())
			list.AddRange(ActiveObjects(panel).Where(IsClickable));
		return list;
	}

	/// <summary>"NAME" gives the topmost clickable of that name, "NAME#n" the n-th in screen order.</summary>
	public static GameObject FindClickable(string name)
	{
		int index = 0;
		int hash = name.LastIndexOf('#');
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), out index))
			name = name.Substring(0, hash);
		List<GameObject> matches = Clickables().Where(go => go.name == name).ToList();
		if (matches.Count == 0)
			return null;
		if (index == 0)
			return matches[matches.Count - 1];
		return index <= matches.Count ? matches[index - 1] : null;
	}

	/// <summary>
	/// What the screen shows: the scene and game state, then each panel on screen (* marks the
	/// current one) with the texts of its visible labels, its visible sprite names and progress bars
	/// (alpha above 0), and the names of what can be clicked.
	/// </summary>
	public static string Screen()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("[" + Application.loadedLevelName + "]");
		Game game = Game;
		if (game != null)
			sb.Append(" state " + game.GetState());
		sb.Append(string.Format(CultureInfo.InvariantCulture, " t={0:0.0}s", Time.time));
		sb.AppendLine();

		GameObject current = CurrentPanel();
		Dictionary<string, int> seen = new Dictionary<string, int>();
		Dictionary<string, int> total = Clickables().GroupBy(go => go.name).ToDictionary(g => g.Key, g => g.Count());
		foreach (GameObject panel in Panels())
		{
			sb.AppendLine((panel == current ? "* " : "  ") + panel.name + (panel.GetComponent<UIPanel>().alpha > 0.01f ? "" : " (alpha 0)"));
			List<string> labels = new List<string>();
			List<string> sprites = new List<string>();
			List<string> bars = new List<string>();
			List<string> buttons = new List<string>();
			foreach (KeyValuePair<GameObject, float> item in VisibleObjects(panel))
			{
				GameObject go = item.Key;
				bool visible = item.Value > 0.01f;
				UILabel label = go.GetComponent<UILabel>();
				if (visible && label != null && label.enabled && !string.IsNullOrEmpty(label.text))
					labels.Add(go.name + "=\"" + label.text.Replace("\n", "\\n") + "\"");
				UISprite sprite = go.GetComponent<UISprite>();
				if (visible && sprite != null && sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName))
					sprites.Add(go.name + "=" + sprite.spriteName);
				UIProgressBar bar = go.GetComponent<UIProgressBar>();
				if (visible && bar != null)
					bars.Add(string.Format(CultureInfo.InvariantCulture, "{0}={1:0.00}", go.name, bar.value));
				if (IsClickable(go))
				{
					int n;
					seen.TryGetValue(go.name, out n);
					seen[go.name] = ++n;
					buttons.Add(total[go.name] > 1 ? go.name + "#" + n : go.name);
				}
			}
			AppendList(sb, "text", labels);
			AppendList(sb, "sprites", sprites);
			AppendList(sb, "progress", bars);
			AppendList(sb, "buttons", buttons);
		}
		return sb.ToString();
	}

	// "    title: a, b, c", wrapped at about 120 columns.
	static void AppendList(StringBuilder sb, string title, List<string> items)
	{
		if (items.Count == 0)
			return;
		StringBuilder line = new StringBuilder("    " + title + ": ");
		for (int i = 0; i < items.Count; i++)
		{
			string item = items[i] + (i < items.Count - 1 ? "," : "");
			if (line.Length + item.Length > 120 && line.ToString().Trim().Length > title.Length + 1)
			{
				sb.AppendLine(line.ToString().TrimEnd());
				line = new StringBuilder(new string(' ', title.Length + 6));
			}
			line.Append(item + " ");
		}
		sb.AppendLine(line.ToString().TrimEnd());
	}
}
