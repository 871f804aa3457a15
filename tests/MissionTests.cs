using Xunit;

public class MissionTests : MenuTest
{
	/// <summary>
	/// The missions screen lists the current missions; a skip paid with coins marks the row done,
	/// opens no mission-complete screen, and is still there after a restart.
	/// </summary>
	[Fact]
	public void SkipMissionWithCoinsIsKeptAcrossRestart()
	{
		if (InNewProcess()) return;
		Start();
		BaseData.inventory.CreditCoins(1000);
		Click("MissionsButton");
		Missions.Mission first = (Missions.Mission)BaseData.missionEngine.CurrentMissions[0];
		Assert.Contains("Description=\"" + first.GetDescription() + "\"", Session.Screen());
		Assert.Equal(3, Buttons("SkipButton"));

		Click("SkipButton#1");
		Assert.Equal(1000 - first.SkipCost, BaseData.inventory.GetCoins());
		Assert.Equal(2, Buttons("SkipButton"));
		Assert.Contains("Done=icon_done", Session.Screen());
		Assert.False(Session.IsOnScreen("MissionCompletePanel"), Session.Screen());
		NewProcess(nameof(SkippedMissionAfterRestart));
	}

	void SkippedMissionAfterRestart()
	{
		Start();
		Click("MissionsButton");
		Assert.Equal(2, Buttons("SkipButton"));
		Assert.Contains("Done=icon_done", Session.Screen());
		Assert.True(BaseData.inventory.GetCoins() < 1000);
	}

	/// <summary>
	/// A mission done during a run is announced in the run; at the run's end the mission-complete
	/// screen stamps it, the full rank turns into the next, and the menus show the new rank.
	/// </summary>
	[Fact]
	public void MissionCompletedInRunIsStampedAndRaisesRank()
	{
		if (InNewProcess()) return;
		Start();
		// The current set is one mission a single drink completes, worth the 2 stamps of the first rank.
		BaseData.missionEngine.CurrentMissions.Clear();
		BaseData.missionEngine.CurrentMissions.Add(new Missions.MissionActivateRageAttackWithDrink(1) { ID = 59, Stamps = 2, MinimumRankIndex = 0, MaximumRankIndex = 1 });
		BaseData.missionEngine.SaveCurrentMissions();
		BaseData.inventory.CreditInstantRage(1);

		Click("PlayButton");
		Assert.True(StepUntil(() => Session.Game.GetState() == Core.States.Running, 10f), Session.Screen());
		Click("FuryButton");
		Assert.Contains("Use 1 energy drinks", Session.Screen());

		Assert.True(StepUntil(() => Session.IsOnScreen("MissionCompletePanel"), 60f), Session.Screen());
		Assert.True(StepUntil(() => Buttons("RightButton") == 1, 10f), Session.Screen());
		Assert.Equal("PRIVATE", Text("RankName"));
		Assert.Contains("RankIcon=level_1", Session.Screen());

		Click("RightButton");
		Assert.True(Session.IsOnScreen("GameOverPanel"), Session.Screen());
		Assert.Equal("PRIVATE", Text("RankName"));
		Assert.Equal(1, BaseData.missionEngine.GetRankIndex());
	}
}
