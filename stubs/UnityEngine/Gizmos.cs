// Stand-in for UnityEngine's Gizmos: editor drawing, which draws nothing here.
namespace UnityEngine
{
	public sealed class Gizmos
	{
		public static Color color;

		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}

		public static void DrawWireCube(Vector3 center, Vector3 size)
		{
		}
	}
}
