// Stand-in for UnityEngine's Input, Touch, TouchPhase and KeyCode: the touches and keys that the host sets through the Engine for the next frame.
namespace UnityEngine
{
	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Ended = 3
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static Touch[] touches { get { return (Touch[])Engine.s_Touches.Clone(); } }
		public static int touchCount { get { return Engine.s_Touches.Length; } }

		public static bool GetKeyUp(KeyCode key) { return Engine.s_KeysUp.Contains(key); }
	}
}
