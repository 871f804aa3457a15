// Stand-in for the Facebook SDK's FacebookExtension namespace: src imports it and uses nothing from it.
namespace FacebookExtension
{
	internal static class NamespaceMarker
	{
	}
}
