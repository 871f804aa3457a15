namespace Subsystems.Advertisement
{
	/// <summary>
	/// What a reward pays. The numbers are the rewardType values of the daily-event data files.
	/// </summary>
	public enum RewardType
	{
		Coins = 0,
		EnergyDrink = 1,
		StarterPack = 2,
		RemoveAds = 3,
		FreeDoubleCoins = 4
	}
}
