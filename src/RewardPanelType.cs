/// <summary>
/// Selects the daily challenges or the daily rewards panel.
/// </summary>
public enum RewardPanelType
{
	DailyChallenges = 0,
	DailyRewards = 1,
}
