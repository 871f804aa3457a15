// Stand-in for UnityEngine's Screen: a fixed screen size (portrait 1080x1920) that the host or a test can set.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}
}
