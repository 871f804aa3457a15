// Stand-in for the engine's own loop (not Unity API, called only by the host and the tests): scenes by name, frames, touches and keys, object lifecycle messages, triggers, invokes and coroutines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal sealed class InvokeEntry
		{
			internal MonoBehaviour m_Owner;
			internal string m_Method;
			internal double m_Time;
		}

		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> s_PendingDestroy = new List<Object>();
		internal static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static double s_Time;
		internal static int s_Frame;
		internal static Touch[] s_Touches = new Touch[0];
		internal static HashSet<KeyCode> s_KeysUp = new HashSet<KeyCode>();
		internal static AsyncOperation s_PendingLoad;
		internal static string s_PendingLoadName;
		internal static string s_LoadedLevelName = "";

		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static readonly Dictionary<ValueTuple<Type, string, int>, MethodInfo> s_Methods = new Dictionary<ValueTuple<Type, string, int>, MethodInfo>();
		static Touch[] s_NextTouches;
		static HashSet<KeyCode> s_KeysHeld = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_NextUp = new HashSet<KeyCode>();
		static HashSet<long> s_Overlaps = new HashSet<long>();
		static bool s_Loading;

		/// <summary>URLs given to Application.OpenURL, oldest first.</summary>
		public static readonly List<string> OpenedURLs = new List<string>();

		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested;

		/// <summary>Exceptions thrown by messages, invokes and coroutines; the engine logs them and goes on with the frame.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		/// <summary>Where Debug writes (standard error by default).</summary>
		public static TextWriter LogWriter = Console.Error;

		public static void RegisterScene(string name, Action build)
		{
			s_Scenes[name] = build;
		}

		/// <summary>Destroys the objects not kept by DontDestroyOnLoad, runs the scene's builder, then wakes the new objects
		/// (Awake, OnEnable) as a loaded scene does: the builder can set fields before any message.</summary>
		public static void LoadScene(string name)
		{
			Action build;
			if (!s_Scenes.TryGetValue(name, out build))
				throw new ArgumentException("Scene '" + name + "' is not registered.");
			foreach (GameObject go in RootObjects)
			{
				if (!go.m_DontDestroyOnLoad) DestroyNow(go, true);
			}
			s_LoadedLevelName = name;
			s_Loading = true;
			try
			{
				build();
			}
			finally
			{
				s_Loading = false;
			}
			foreach (GameObject go in RootObjects)
				RefreshTree(go);
		}

		/// <summary>The live root objects of the scene, oldest first.</summary>
		public static List<GameObject> RootObjects
		{
			get { return s_Objects.Where(go => go.m_Transform.m_Parent == null).ToList(); }
		}

		/// <summary>Touches that Input.touches shows during the next Step only.</summary>
		public static void SetTouches(params Touch[] touches)
		{
			s_NextTouches = touches;
		}

		/// <summary>Presses or releases a key: after a release, GetKeyUp is true during the next Step.</summary>
		public static void SetKey(KeyCode key, bool down)
		{
			if (down)
				s_KeysHeld.Add(key);
			else if (s_KeysHeld.Remove(key))
				s_NextUp.Add(key);
		}

		/// <summary>Sends OnApplicationPause(paused) to every enabled script of an active object.</summary>
		public static void SendApplicationPause(bool paused)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Live) Send(mb, "OnApplicationPause", paused);
			}
		}

		/// <summary>One frame: time advances by deltaTime; Start for new scripts, FixedUpdate, trigger checks, Update,
		/// invokes and coroutines, LateUpdate, then the Destroy calls of the frame and a pending scene load.</summary>
		public static void Step(float deltaTime)
		{
			s_Frame++;
			Time.deltaTime = deltaTime;
			s_Time += deltaTime;
			s_Touches = s_NextTouches ?? new Touch[0];
			s_NextTouches = null;
			s_KeysUp = s_NextUp;
			s_NextUp = new HashSet<KeyCode>();

			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				EnsureStarted(mb);
			SendToAll("FixedUpdate");
			CheckTriggers();
			SendToAll("Update");
			RunInvokes();
			RunCoroutines();
			SendToAll("LateUpdate");

			while (s_PendingDestroy.Count > 0)
			{
				Object[] pending = s_PendingDestroy.ToArray();
				s_PendingDestroy.Clear();
				foreach (Object o in pending)
					DestroyNow(o, true);
			}

			if (s_PendingLoad != null)
			{
				AsyncOperation op = s_PendingLoad;
				if (op.allowSceneActivation)
				{
					s_PendingLoad = null;
					try
					{
						LoadScene(s_PendingLoadName);
					}
					catch (Exception e)
					{
						Report(e);
					}
					op.m_Progress = 1f;
					op.m_IsDone = true;
				}
				else
					op.m_Progress = 0.9f;
			}
		}

		/// <summary>Destroys every object, kept ones too, without messages; clears time, input, invokes, coroutines,
		/// the pending load, the loaded resources and the records above. Registered scenes stay.</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_Objects)
			{
				go.m_Destroyed = true;
				foreach (Component c in go.m_Components)
					c.m_Destroyed = true;
			}
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_PendingDestroy.Clear();
			s_Invokes.Clear();
			s_Coroutines.Clear();
			s_Overlaps.Clear();
			s_Time = 0;
			s_Frame = 0;
			Time.deltaTime = 0f;
			s_Touches = new Touch[0];
			s_NextTouches = null;
			s_KeysHeld.Clear();
			s_KeysUp.Clear();
			s_NextUp.Clear();
			s_PendingLoad = null;
			s_LoadedLevelName = "";
			OpenedURLs.Clear();
			QuitRequested = false;
			Exceptions.Clear();
			Resources.s_Cache.Clear();
		}

		static void SendToAll(string message)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (!mb.m_Live) continue;
				EnsureStarted(mb);
				if (mb.m_Live) Send(mb, message);
			}
		}

		static void EnsureStarted(MonoBehaviour mb)
		{
			if (mb.m_Started || !mb.m_Live) return;
			mb.m_Started = true;
			Send(mb, "Start");
		}

		// ---- lifecycle ----

		// Brings the scripts of the object and its children in line with activeInHierarchy and enabled:
		// Awake the first time the object is active, OnEnable/OnDisable on each change; inactive objects lose their coroutines.
		internal static void Refresh(GameObject go)
		{
			if (!s_Loading) RefreshTree(go);
		}

		internal static void Refresh(MonoBehaviour mb)
		{
			if (!s_Loading) RefreshOne(mb);
		}

		static void RefreshTree(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb != null) RefreshOne(mb);
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				RefreshTree(child.m_GameObject);
		}

		static void RefreshOne(MonoBehaviour mb)
		{
			if (mb.m_Destroyed || mb.m_GameObject.m_Template) return;
			GameObject go = mb.m_GameObject;
			if (!mb.m_Awoken && go.activeInHierarchy)
			{
				mb.m_Awoken = true;
				Send(mb, "Awake");
			}
			bool active = go.activeInHierarchy;
			bool live = active && mb.m_Enabled && mb.m_Awoken && !mb.m_Destroyed;
			if (live != mb.m_Live)
			{
				mb.m_Live = live;
				Send(mb, live ? "OnEnable" : "OnDisable");
			}
			if (!active)
				mb.StopAllCoroutines();
		}

		internal static void DestroyNow(Object obj, bool messages)
		{
			if ((object)obj == null || obj.m_Destroyed) return;
			GameObject go = obj as GameObject;
			if ((object)go != null)
			{
				go.m_Destroyed = true;
				if (messages) RefreshTree(go);
				Transform parent = go.m_Transform.m_Parent;
				if ((object)parent != null) parent.m_Children.Remove(go.m_Transform);
				go.m_Transform.m_Parent = null;
				MarkDestroyed(go);
				DropRunning();
				return;
			}
			Component comp = obj as Component;
			if ((object)comp != null)
			{
				if (comp is Transform) return;
				MonoBehaviour mb = comp as MonoBehaviour;
				if ((object)mb != null && mb.m_Live && messages)
				{
					mb.m_Live = false;
					Send(mb, "OnDisable");
				}
				comp.m_Destroyed = true;
				comp.m_GameObject.m_Components.Remove(comp);
				if ((object)mb != null) s_Behaviours.Remove(mb);
				DropRunning();
				return;
			}
			obj.m_Destroyed = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			go.m_Destroyed = true;
			s_Objects.Remove(go);
			foreach (Component c in go.m_Components)
			{
				c.m_Destroyed = true;
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb != null)
				{
					mb.m_Live = false;
					s_Behaviours.Remove(mb);
				}
			}
			foreach (Transform child in go.m_Transform.m_Children)
				MarkDestroyed(child.m_GameObject);
		}

		static void DropRunning()
		{
			s_Invokes.RemoveAll(e => e.m_Owner.m_Destroyed);
			foreach (Coroutine c in s_Coroutines)
			{
				if (c.m_Owner.m_Destroyed) c.m_Done = true;
			}
		}

		// ---- messages ----

		// The method with this name and parameter count, declared by the script's class or a base class below MonoBehaviour, whatever its access.
		internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
		{
			ValueTuple<Type, string, int> key = ValueTuple.Create(type, name, parameterCount);
			MethodInfo found;
			if (s_Methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length == parameterCount && !m.IsGenericMethodDefinition)
					{
						found = m;
						break;
					}
				}
			}
			s_Methods[key] = found;
			return found;
		}

		static void Send(MonoBehaviour mb, string message, params object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), message, args.Length);
			if (m != null) Call(mb, m, args.Length == 0 ? null : args);
		}

		// Calls a message; an exception is logged and kept in Exceptions, and the frame goes on. A message that returns an IEnumerator runs as a coroutine.
		internal static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			object result;
			try
			{
				result = m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e)
			{
				Report(e);
				return;
			}
			System.Collections.IEnumerator routine = result as System.Collections.IEnumerator;
			if (routine != null) mb.StartCoroutine(routine);
		}

		static void Report(Exception e)
		{
			Exceptions.Add(e);
			Debug.LogException(e);
		}

		// ---- triggers ----

		// Every enabled BoxCollider of an active object against the others, as world boxes; a pair needs a Rigidbody on one side.
		// When an overlap begins and one side is a trigger, each side's scripts get OnTriggerEnter(the other collider).
		static void CheckTriggers()
		{
			List<BoxCollider> colliders = new List<BoxCollider>();
			foreach (GameObject go in s_Objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components)
				{
					BoxCollider box = c as BoxCollider;
					if ((object)box != null && box.enabled) colliders.Add(box);
				}
			}
			int n = colliders.Count;
			Bounds[] bounds = new Bounds[n];
			Rigidbody[] bodies = new Rigidbody[n];
			for (int i = 0; i < n; i++)
			{
				bounds[i] = colliders[i].bounds;
				bodies[i] = colliders[i].attachedRigidbody;
			}
			HashSet<long> overlaps = new HashSet<long>();
			List<KeyValuePair<BoxCollider, BoxCollider>> entered = new List<KeyValuePair<BoxCollider, BoxCollider>>();
			for (int i = 0; i < n; i++)
			{
				if ((object)bodies[i] == null) continue;
				for (int j = 0; j < n; j++)
				{
					if (i == j || ((object)bodies[j] != null && (j < i || (object)bodies[j] == bodies[i]))) continue;
					if (!bounds[i].Intersects(bounds[j])) continue;
					int a = colliders[i].GetInstanceID(), b = colliders[j].GetInstanceID();
					long key = ((long)Math.Min(a, b) << 32) | (uint)Math.Max(a, b);
					overlaps.Add(key);
					if (!s_Overlaps.Contains(key) && (colliders[i].isTrigger || colliders[j].isTrigger))
						entered.Add(new KeyValuePair<BoxCollider, BoxCollider>(colliders[i], colliders[j]));
				}
			}
			s_Overlaps = overlaps;
			foreach (KeyValuePair<BoxCollider, BoxCollider> pair in entered)
			{
				if (!IsLive(pair.Key) || !IsLive(pair.Value)) continue;
				SendTrigger(pair.Key.gameObject, pair.Value);
				SendTrigger(pair.Value.gameObject, pair.Key);
			}
		}

		static bool IsLive(Collider c)
		{
			return !c.m_Destroyed && c.enabled && c.gameObject.activeInHierarchy;
		}

		// Trigger messages reach disabled scripts too, as in the engine.
		static void SendTrigger(GameObject go, Collider other)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb != null && !mb.m_Destroyed) Send(mb, "OnTriggerEnter", other);
			}
		}

		// ---- invokes and coroutines ----

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.Where(e => e.m_Time <= s_Time).OrderBy(e => e.m_Time).ToList())
			{
				if (!s_Invokes.Remove(e) || e.m_Owner.m_Destroyed) continue;
				MethodInfo m = FindMethod(e.m_Owner.GetType(), e.m_Method, 0);
				if (m == null)
					Debug.LogError("Trying to Invoke method: " + e.m_Owner.GetType().Name + "." + e.m_Method + " couldn't be called.");
				else
					Call(e.m_Owner, m, null);
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (c.m_Done) continue;
				if (c.m_Owner.m_Destroyed || !c.m_Owner.m_GameObject.activeInHierarchy)
				{
					c.m_Done = true;
					continue;
				}
				if (Ready(c)) Advance(c);
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		// A coroutine goes on the frame after it yielded, once what it yielded is over: null, WaitForSeconds, a WWW, an AsyncOperation or another Coroutine.
		static bool Ready(Coroutine c)
		{
			if (s_Frame <= c.m_YieldFrame) return false;
			object wait = c.m_Wait;
			if (wait is WaitForSeconds) return s_Time >= c.m_WaitUntil;
			if (wait is WWW) return ((WWW)wait).isDone;
			if (wait is AsyncOperation) return ((AsyncOperation)wait).m_IsDone;
			if (wait is Coroutine) return ((Coroutine)wait).m_Done;
			return true;
		}

		internal static void Advance(Coroutine c)
		{
			try
			{
				if (!c.m_Routine.MoveNext())
				{
					c.m_Done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.m_Done = true;
				Report(e);
				return;
			}
			c.m_Wait = c.m_Routine.Current;
			c.m_YieldFrame = s_Frame;
			WaitForSeconds w = c.m_Wait as WaitForSeconds;
			if (w != null) c.m_WaitUntil = s_Time + w.m_Seconds;
		}
	}
}
