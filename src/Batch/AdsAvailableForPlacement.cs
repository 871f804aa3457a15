namespace Batch
{
	/// <summary>
	/// Called when an ad is available for a given placement, after calling <see cref="RequestAd" />.
	/// </summary>
	/// <param name="placement">Placement.</param>
	public delegate void AdAvailableForPlacementHandler (string placement);
}
