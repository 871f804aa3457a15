// Stand-in for UnityEngine's Object.Instantiate copying: a deep copy of a GameObject hierarchy, field by field, whose references into the copied hierarchy point into the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal sealed class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

		readonly Dictionary<object, object> m_Map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);

		// The copy is a root object named "<name>(Clone)", at the original's world place, awake at once when active.
		internal static Object Instantiate(Object original)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if (comp != null) go = comp.gameObject;
			if (go == null)
			{
				Object copy = original.CloneShallow();
				new Cloner().CopyInto(original, copy);
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Cloner cloner = new Cloner();
			GameObject root = cloner.CopyObjects(go, null);
			cloner.CopyFields(go);
			root.name = go.name + "(Clone)";
			Transform t = root.m_Transform;
			t.m_LocalPosition = go.m_Transform.position;
			t.m_LocalRotation = go.m_Transform.rotation;
			Engine.Refresh(root);
			return comp != null ? (Object)cloner.m_Map[comp] : root;
		}

		// New objects and components (constructors only), registered in the scene without messages yet.
		GameObject CopyObjects(GameObject src, Transform parent)
		{
			GameObject dst = new GameObject(src.name);
			m_Map[src] = dst;
			dst.m_ActiveSelf = src.m_ActiveSelf;
			dst.layer = src.layer;
			dst.tag = src.tag;
			Transform st = src.m_Transform, dt = dst.m_Transform;
			m_Map[st] = dt;
			dt.m_LocalPosition = st.m_LocalPosition;
			dt.m_LocalRotation = st.m_LocalRotation;
			dt.m_LocalScale = st.m_LocalScale;
			dt.m_Parent = parent;
			if (parent != null) parent.m_Children.Add(dt);
			foreach (Component c in src.m_Components)
			{
				if (c is Transform) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.m_GameObject = dst;
				dst.m_Components.Add(copy);
				m_Map[c] = copy;
				Behaviour b = c as Behaviour;
				if (b != null) ((Behaviour)copy).m_Enabled = b.m_Enabled;
				if (copy is MonoBehaviour) Engine.s_Behaviours.Add((MonoBehaviour)copy);
			}
			foreach (Transform child in st.m_Children)
				CopyObjects(child.m_GameObject, dt);
			return dst;
		}

		void CopyFields(GameObject src)
		{
			foreach (Component c in src.m_Components)
			{
				if (c is Transform) continue;
				CopyInto(c, m_Map[c]);
			}
			foreach (Transform child in src.m_Transform.m_Children)
				CopyFields(child.m_GameObject);
		}

		void CopyInto(object src, object dst)
		{
			foreach (FieldInfo f in FieldsOf(src.GetType()))
			{
				object v = CloneValue(f.GetValue(src));
				if (v != Skip) f.SetValue(dst, v);
			}
		}

		static readonly object Skip = new object();

		static readonly Dictionary<Type, bool> s_Plain = new Dictionary<Type, bool>();

		// A struct of numbers only (Vector3, Color...) is copied as it is.
		static bool IsPlain(Type t)
		{
			bool plain;
			if (s_Plain.TryGetValue(t, out plain)) return plain;
			plain = true;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				Type ft = f.FieldType;
				if (!(ft.IsPrimitive || ft.IsEnum || (ft.IsValueType && ft != t && IsPlain(ft)))) plain = false;
			}
			s_Plain[t] = plain;
			return plain;
		}

		// Instance fields from the type down to the engine's own base classes; [NonSerialized] ones keep the copy's own value.
		static FieldInfo[] FieldsOf(Type type)
		{
			FieldInfo[] fields;
			if (s_Fields.TryGetValue(type, out fields)) return fields;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsDefined(typeof(NonSerializedAttribute), false)) list.Add(f);
				}
			}
			fields = list.ToArray();
			s_Fields[type] = fields;
			return fields;
		}

		// .NET's own assemblies, as opposed to the engine's and the game's.
		internal static bool IsFramework(Assembly assembly)
		{
			string name = assembly.GetName().Name;
			return name.StartsWith("System") || name.StartsWith("Microsoft") || name == "mscorlib" || name == "netstandard";
		}

		// Engine objects map into the copy (or stay); arrays, lists, dictionaries and the project's plain objects are copied deeply;
		// delegates are bound to the copied targets; other framework objects keep the copy's own value.
		object CloneValue(object v)
		{
			if (v == null) return null;
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || v is decimal) return v;
			if (t.IsValueType && IsPlain(t)) return v;
			object mapped;
			if (!t.IsValueType && m_Map.TryGetValue(v, out mapped)) return mapped;
			if (v is Object) return v;
			Delegate d = v as Delegate;
			if (d != null)
			{
				Delegate result = null;
				foreach (Delegate part in d.GetInvocationList())
				{
					object target = part.Target;
					object newTarget;
					if (target != null && m_Map.TryGetValue(target, out newTarget))
						result = Delegate.Combine(result, Delegate.CreateDelegate(part.GetType(), newTarget, part.Method));
					else
						result = Delegate.Combine(result, part);
				}
				return result;
			}
			Array array = v as Array;
			if (array != null)
			{
				if (array.Rank != 1) return array.Clone();
				Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
				m_Map[v] = copy;
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(CloneValue(array.GetValue(i)), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(t);
				m_Map[v] = copy;
				foreach (object item in (IList)v)
					copy.Add(CloneValue(item));
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
			{
				IDictionary copy = (IDictionary)Activator.CreateInstance(t);
				m_Map[v] = copy;
				foreach (DictionaryEntry entry in (IDictionary)v)
					copy[CloneValue(entry.Key)] = CloneValue(entry.Value);
				return copy;
			}
			if (IsFramework(t.Assembly))
				return t.IsValueType ? v : Skip;
			if (t.IsValueType)
			{
				// v is already a boxed copy of its own.
				CopyInto(v, v);
				return v;
			}
			object obj = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true)
				: System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			m_Map[v] = obj;
			CopyInto(v, obj);
			return obj;
		}
	}
}
