// Stand-in for UnityEngine's LayerMask: the project's fixed table of layer names.
namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] s_Layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "GUI", "Powerup" };

		// -1 for a name that is not a layer, as in the engine.
		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName)) return -1;
			return System.Array.IndexOf(s_Layers, layerName);
		}
	}
}
