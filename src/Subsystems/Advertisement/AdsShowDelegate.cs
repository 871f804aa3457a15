namespace Subsystems.Advertisement
{
	/// <summary>
	/// Called when an ad show ends, with the location it was shown for and the reward amount.
	/// </summary>
	public delegate void AdsShowDelegate(ShowResult result, string location, int amount);
}
