// Stand-in for UnityEngine's Time: the frame's delta and the time since start, advanced by Engine.Step.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.s_Time; } }
	}
}
