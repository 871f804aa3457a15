namespace Subsystems.Advertisement
{
	/// <summary>
	/// The ad providers. Ads builds a connector for each name listed in Constants.PC_ADSCASCADE_ORDER.
	/// </summary>
	public enum AdSystems
	{
		Batch,
		Chartboost,
		AdMob
	}
}
