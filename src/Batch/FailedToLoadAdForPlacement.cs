namespace Batch
{
	/// <summary>
	/// Called when an ad failed to load for a given placement, after calling <see cref="RequestAd" />.
	/// </summary>
	/// <param name="placement">Placement.</param>
	public delegate void FailedToLoadAdForPlacementHandler (string placement);
}
