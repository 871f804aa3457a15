// Stand-in for UnityEngine's legacy Animation, AnimationState, AnimationClip and WrapMode: named clips with lengths that play against Time.time; nothing moves.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		PingPong = 4,
		Default = 0,
		ClampForever = 8
	}

	// A clip as a prefab file lists it: {"name": "Idle 2", "length": 1.5, "wrapMode": "Loop"}.
	public sealed class AnimationClip
	{
		public string name;
		public float length;
		public WrapMode wrapMode;
	}

	public sealed class AnimationState
	{
		internal AnimationClip m_Clip;
		internal WrapMode m_WrapMode;
		internal bool m_Enabled;
		float m_Time;
		float m_Speed = 1f;
		float m_SyncedAt;

		// Brings the clip's time up to Time.time at the current speed.
		void Sync()
		{
			float now = Time.time;
			if (m_Enabled)
				m_Time += (now - m_SyncedAt) * m_Speed;
			m_SyncedAt = now;
		}

		public float speed
		{
			get { return m_Speed; }
			set
			{
				Sync();
				m_Speed = value;
			}
		}

		internal void Start(bool rewind)
		{
			Sync();
			if (rewind)
				m_Time = 0f;
			m_Enabled = true;
		}

		internal void Stop()
		{
			m_Enabled = false;
			m_Time = 0f;
		}

		// A Once (or Default) clip stops when its length has passed; Loop, PingPong and ClampForever play on until stopped.
		internal bool IsPlaying()
		{
			if (!m_Enabled)
				return false;
			if (m_WrapMode == WrapMode.Loop || m_WrapMode == WrapMode.PingPong || m_WrapMode == WrapMode.ClampForever)
				return true;
			Sync();
			if (m_Speed >= 0f ? m_Time < m_Clip.length : m_Time > 0f)
				return true;
			Stop();
			return false;
		}
	}

	public sealed class Animation : Behaviour
	{
		public List<AnimationClip> clips = new List<AnimationClip>();

		[NonSerialized]
		Dictionary<string, AnimationState> m_States;

		Dictionary<string, AnimationState> States
		{
			get
			{
				if (m_States == null)
				{
					m_States = new Dictionary<string, AnimationState>();
					foreach (AnimationClip clip in clips)
					{
						AnimationState state = new AnimationState();
						state.m_Clip = clip;
						state.m_WrapMode = clip.wrapMode;
						m_States[clip.name] = state;
					}
				}
				return m_States;
			}
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				return States.TryGetValue(name, out state) ? state : null;
			}
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState state in States.Values)
				{
					if (state.IsPlaying())
						return true;
				}
				return false;
			}
		}

		// Stops the other clips and plays this one; a clip that is still playing goes on from where it is.
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			bool rewind = !state.IsPlaying();
			foreach (AnimationState other in States.Values)
			{
				if (other != state)
					other.Stop();
			}
			state.Start(rewind);
			return true;
		}

		// No blending here: a cross-fade switches at once.
		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}

		public void Stop()
		{
			foreach (AnimationState state in States.Values)
				state.Stop();
		}
	}
}
