// Stand-in for the UnityEngine.UI namespace: src imports it but uses nothing from it, so it holds only this marker.
namespace UnityEngine.UI
{
	internal static class NamespaceMarker
	{
	}
}
