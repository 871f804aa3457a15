// Stand-in for UnityEngine's Input, Touch, TouchPhase and KeyCode: the touches and keys that the host sets through the Engine for the next frame.
using System;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static Touch[] touches { get { return (Touch[])Engine.s_Touches.Clone(); } }
		public static int touchCount { get { return Engine.s_Touches.Length; } }
		public static Touch GetTouch(int index) { return Engine.s_Touches[index]; }

		public static bool GetKey(KeyCode key) { return Engine.s_KeysHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Engine.s_KeysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return Engine.s_KeysUp.Contains(key); }
	}
}
