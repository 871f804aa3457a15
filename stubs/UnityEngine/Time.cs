// Stand-in for UnityEngine's Time: the frame's delta and the time since start and since the scene loaded, advanced by Engine.Step.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.s_Time; } }
		public static float timeSinceLevelLoad { get { return (float)(Engine.s_Time - Engine.s_LevelLoadTime); } }
		public static int frameCount { get { return Engine.s_Frame; } }
	}
}
