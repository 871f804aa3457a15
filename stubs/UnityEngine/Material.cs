// Stand-in for UnityEngine's Material: a named material holding its texture offset, draws nothing.
namespace UnityEngine
{
	public class Material : Object
	{
		public Vector2 mainTextureOffset;

		public Material(string name)
		{
			this.name = name;
		}
	}
}
