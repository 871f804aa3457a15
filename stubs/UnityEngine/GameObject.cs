// Stand-in for UnityEngine's GameObject and SendMessageOptions: name, layer, tag, active flag, a Transform and components; Find, SendMessage/BroadcastMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_Template;
		internal bool m_DontDestroyOnLoad;
		int m_Layer;
		string m_Tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false)
		{
		}

		// A template (a prefab loaded by Resources.Load) stays outside the scene: never active, never found, no messages.
		internal GameObject(string name, bool template)
		{
			this.name = name;
			m_Template = template;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (!template)
				Engine.s_Objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_Transform; } }

		public int layer
		{
			get { return m_Layer; }
			set
			{
				if (value < 0 || value > 31)
					throw new ArgumentException("A game object can only be in one layer. The layer needs to be in the range [0...31]");
				m_Layer = value;
			}
		}

		public string tag
		{
			get { return m_Tag; }
			// This stub takes any string, unlike Unity, which throws when the tag is not defined
			// in the project's tag list.
			set { m_Tag = value; }
		}

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (m_Template || !m_ActiveSelf || m_Destroyed) return false;
				Transform parent = m_Transform.m_Parent;
				return parent == null || parent.m_GameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			Engine.Refresh(this);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		// Components the type requires ([RequireComponent]) come first; a MonoBehaviour on an active object wakes at once.
		public Component AddComponent(Type componentType)
		{
			AddRequired(componentType);
			Component c = AddComponentRaw(componentType);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !m_Template)
			{
				Engine.s_Behaviours.Add(mb);
				Engine.Refresh(mb);
			}
			return c;
		}

		internal void AddRequired(Type componentType)
		{
			foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(req.m_Type) == null) AddComponent(req.m_Type);
			}
		}

		internal Component AddComponentRaw(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
			{
				if (c is T) return (T)(object)c;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in m_Components)
			{
				if (c is T) found.Add((T)(object)c);
			}
			return found.ToArray();
		}

		// Depth first, on active objects only (as in the engine).
		public T GetComponentInChildren<T>()
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			CollectInChildren(this, found);
			return found.ToArray();
		}

		static void CollectInChildren<T>(GameObject go, List<T> found)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.m_Components)
			{
				if (c is T) found.Add((T)(object)c);
			}
			foreach (Transform child in go.m_Transform.m_Children)
				CollectInChildren(child.m_GameObject, found);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				if (!t.m_GameObject.activeInHierarchy) continue;
				T c = t.m_GameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		// The first active object of the scene with this name.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.s_Objects)
			{
				// Only whole names match here, unlike Unity's Find, which also takes a path such
				// as "Parent/Child" and walks down the hierarchy.
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			if (!Send(this, methodName, null) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Broadcast(this, methodName, parameter) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			BroadcastMessage(methodName, null, options);
		}

		static bool Broadcast(GameObject go, string methodName, object value)
		{
			bool received = Send(go, methodName, value);
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
			{
				if (Broadcast(child.m_GameObject, methodName, value)) received = true;
			}
			return received;
		}

		// Calls the method on every MonoBehaviour of an active object (enabled or not), whatever its access.
		static bool Send(GameObject go, string methodName, object value)
		{
			if (!go.activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				MethodInfo m = Engine.FindMethod(mb.GetType(), methodName, value != null ? 1 : 0);
				if (m == null && value == null) m = Engine.FindMethod(mb.GetType(), methodName, 1);
				if (m == null) continue;
				received = true;
				Engine.Call(mb, m, m.GetParameters().Length == 1 ? new object[] { value } : null);
			}
			return received;
		}
	}
}
