// Stand-in for UnityEngine's Handheld: device calls with nothing to do here.
namespace UnityEngine
{
	public static class Handheld
	{
		public static void ClearShaderCache()
		{
		}
	}
}
