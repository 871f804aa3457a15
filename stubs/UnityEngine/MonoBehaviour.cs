// Stand-in for UnityEngine's MonoBehaviour, WaitForSeconds, Coroutine and AsyncOperation: a script component; Invoke/CancelInvoke by name and coroutines (started, stopped), run by the Engine's frames.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Live;
		internal bool m_Started;

		// Calls the method (any access, no parameters) after time seconds; it still runs if the script is disabled.
		public void Invoke(string methodName, float time)
		{
			Engine.s_Invokes.Add(new Engine.InvokeEntry { m_Owner = this, m_Method = methodName, m_Time = Engine.s_Time + time });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.s_Invokes.RemoveAll(e => e.m_Owner == (object)this && e.m_Method == methodName);
		}

		// Runs to the first yield at once; the rest goes with the frames until the object is deactivated or destroyed.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			Engine.s_Coroutines.Add(c);
			Engine.Advance(c);
			return c;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Engine.s_Coroutines)
			{
				if (c.m_Owner == (object)this) c.m_Done = true;
			}
		}
	}

	public sealed class WaitForSeconds
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal bool m_Done;
		internal object m_Wait;
		internal int m_YieldFrame;
		internal double m_WaitUntil;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			m_Routine = routine;
		}
	}

	// A scene load started by Application.LoadLevelAsync: held at progress 0.9 while allowSceneActivation is false, done once the Engine has loaded it.
	public class AsyncOperation
	{
		internal bool m_IsDone;
		internal float m_Progress;

		public bool allowSceneActivation = true;

		public bool isDone { get { return m_IsDone; } }
		public float progress { get { return m_Progress; } }
	}
}
