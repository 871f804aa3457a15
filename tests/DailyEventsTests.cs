using System;
using Xunit;

public class DailyEventsTests : MenuTest
{
	/// <summary>
	/// Running time gathered in runs unlocks the first daily challenge (30 s), shown on the main
	/// menu's badge; a visit within the streak window after the last one unlocks the next daily
	/// reward; each is collected once with its coins and drink.
	/// </summary>
	[Fact]
	public void ChallengeByRunningTimeAndDailyRewardStreak()
	{
		if (InNewProcess()) return;
		Start();
		Click("DailyEventsButton");
		Assert.Equal(0, Buttons("GetButton"));
		Click("DailyRewardsButton");
		Assert.Equal(0, Buttons("GetButton"));
		Click("CloseButton");

		// 29 s of running earlier today, and the last visit of the streak 21 hours ago.
		BaseData.inventory.m_DailyChallengesElapsedTime = 29f;
		BaseData.inventory.m_DailyRewardsLastReceived = DateTime.UtcNow.AddHours(-21);
		BaseData.inventory.Save();
		PlayUntilRunEnds();
		Click("CloseButton");
		Click("HomeButton");
		Assert.Equal("2", Text("Count"));

		Click("DailyEventsButton");
		Assert.Contains("RewardTime=\"Get reward\"", Session.Screen());
		int coins = BaseData.inventory.GetCoins();
		int drinks = BaseData.inventory.GetInstantRages();
		Click("GetButton");
		Assert.Equal(0, Buttons("GetButton"));
		Assert.Contains("Check=icon_check", Session.Screen());
		Assert.Equal(coins + 100, BaseData.inventory.GetCoins());
		Assert.Equal(drinks + 1, BaseData.inventory.GetInstantRages());

		Click("DailyRewardsButton");
		Click("GetButton");
		Assert.Equal(coins + 100 + 100, BaseData.inventory.GetCoins());
		Assert.Equal(drinks + 2, BaseData.inventory.GetInstantRages());
		Assert.Equal(0, Buttons("GetButton"));
		Assert.Contains("TimeLeft=\"Time left: ", Session.Screen());
		Click("CloseButton");
		Assert.False(Session.IsOnScreen("DailyEventsPanel"));
		Assert.DoesNotContain("Count=", Session.Screen());
	}
}
