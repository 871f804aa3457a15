using System.Collections.Generic;
using System.Linq;
using UnityEngine;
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
		// The first rank holds 1 of its 2 stamps; the current set is one mission a single drink
		// completes, worth the other.
		BaseData.missionEngine.GetMilitaryRank().CurrentStamps = 1;
		BaseData.missionEngine.GetMilitaryRank().Save();
		BaseData.missionEngine.CurrentMissions.Clear();
		BaseData.missionEngine.CurrentMissions.Add(new Missions.MissionActivateRageAttackWithDrink(1) { ID = 59, Stamps = 1, MinimumRankIndex = 0, MaximumRankIndex = 1 });
		BaseData.missionEngine.SaveCurrentMissions();
		BaseData.inventory.CreditInstantRage(1);

		Click("PlayButton");
		Assert.True(StepUntil(() => Session.Game.GetState() == Core.States.Running, 10f), Session.Screen());
		Click("FuryButton");
		Assert.Contains("Use 1 energy drinks", Session.Screen());

		Assert.True(StepUntil(() => Session.IsOnScreen("MissionCompletePanel"), 60f), Session.Screen());
		// The run is stored (and sent) with the rank it reaches.
		Assert.Equal(1, Assert.Single(BaseData.runs.GetAll()).Rank.ID);
		Assert.True(StepUntil(() => Buttons("RightButton") == 1, 10f), Session.Screen());
		Assert.Equal("PRIVATE", Text("RankName"));
		Assert.Contains("RankIcon=level_1", Session.Screen());

		Click("RightButton");
		Assert.True(Session.IsOnScreen("GameOverPanel"), Session.Screen());
		Assert.Equal("PRIVATE", Text("RankName"));
		Assert.Equal(1, BaseData.missionEngine.GetRankIndex());
	}

	// ---- rules the missions rest on ----

	/// <summary>
	/// A queue restored from its record leaves out only the missions it holds: the 200-shot mission
	/// still waits after the 30-shot one is done; loading again does not add the done ones twice.
	/// </summary>
	[Fact]
	public void RestoredQueueKeepsEveryOtherMissionAndLoadsItsOwnOnce()
	{
		if (InNewProcess()) return;
		Application.persistentDataPath = dataPath;
		Missions.MissionQueue queue = new Missions.MissionQueue();
		queue.AccomplishMission(Shots(Missions.MissionFactory.GetDefaultMissions(), 3));
		queue.Save();

		Missions.MissionQueue restored = new Missions.MissionQueue();
		Assert.Null(Shots(restored.QueuedMissions, 3));
		Assert.NotNull(Shots(restored.QueuedMissions, 11));
		restored.Load();
		Assert.Single(restored.AccomplishedMissions);
	}

	// The cumulative shooting mission offered from that rank (30 shots from rank 3, 200 from rank 11), or null.
	static IMission Shots(IEnumerable<IMission> missions, int minimumRank)
	{
		return missions.FirstOrDefault(m => m.GetType() == typeof(Missions.MissionKillZombiesWithShot) && m.MinimumRankIndex == minimumRank);
	}

	/// <summary>
	/// Every mission of the catalogue has a skip cost and a rank window on the ladder, and the
	/// cumulative score goals rise with the rank they are offered at.
	/// </summary>
	[Fact]
	public void CatalogueMissionsFitTheLadderAndScoreGoalsRise()
	{
		if (InNewProcess()) return;
		Start();
		List<IMission> all = Missions.MissionFactory.GetDefaultMissions();
		int lastRank = MilitaryRankFactory.GetDefaultRanks().Count - 1;
		Assert.All(all, m => Assert.True(((Missions.Mission)m).SkipCost > 0 && m.MinimumRankIndex <= m.MaximumRankIndex && m.MaximumRankIndex <= lastRank, "mission " + m.ID));
		List<int> goals = all.Where(m => m.GetType() == typeof(Missions.MissionReachScore))
			.OrderBy(m => m.MinimumRankIndex)
			.Select(m => int.Parse(new string(m.GetDescription().Where(char.IsDigit).ToArray()))).ToList();
		Assert.Equal(goals.OrderBy(g => g), goals);
	}
}
