/*
 * Writes each kind of saved record, then reads it back through a fresh object of the same type
 * pointed at the same data folder and compares the fields. Runs, the mission queue, a military
 * rank, the inventory and the player config are each checked in their own block, in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Database.Objects;
using Missions;
using Subsystems.Advertisement;
using UnityEngine;
using Xunit;

public class SavingTests : GameTest
{
	/// <summary>
	/// Rule: the saved records read back from disk as written: a run waiting for upload (rank and
	/// combos), a mission's progress and an accomplished mission, the stamps on the rank, the drinks,
	/// owned items and daily-event state, and the player's Facebook id and hand.
	/// </summary>
	[Fact]
	public void RecordsReadBackAsWritten()
	{
		if (InNewProcess()) return;
		// Set before any record object is made, so every record is written to and read from the
		// test's own folder.
		Application.persistentDataPath = dataPath;

		Run run = new Run(new DateTime(2024, 5, 6, 7, 8, 9), MilitaryRankFactory.GetRankByIndex(3));
		run.distance = 1234;
		run.coins = 56;
		run.zombies = 7;
		run.zombiesCombo[2] = 3;
		run.SetEnd(new DateTime(2024, 5, 6, 7, 9, 10));
		new Runs().Add(run);
		Run readRun = new Runs().GetAll().Single();
		// The two 3s are the combo count kept at index 2 and the ID of the rank built from index
		// 3.
		Assert.Equal(new object[] { run.startTime, run.endTime, 1234, 56, 7, 3, 3 },
			new object[] { readRun.startTime, readRun.endTime, readRun.distance, readRun.coins, readRun.zombies, readRun.zombiesCombo[2], readRun.Rank.ID });

		MissionPickMagnet magnets = new MissionPickMagnet(3) { ID = 5, Stamps = 2, SkipCost = 450 };
		// Two picks against a goal of 3 leave the mission half done, so its counter must survive
		// the save as 2.
		magnets.OnEvent(new PowerupPickEvent().Setup(PowerUpType.magnetic_backpack));
		magnets.OnEvent(new PowerupPickEvent().Setup(PowerUpType.magnetic_backpack));
		MissionPickAmmo done = new MissionPickAmmo(1) { ID = 7 };
		new MissionQueue(new List<IMission> { magnets }, new List<IMission>(), new List<IMission> { done }).Save();
		MissionQueue queue = new MissionQueue();
		MissionPickMagnet readMagnets = Assert.IsType<MissionPickMagnet>(queue.CurrentMissions.Single());
		Assert.Equal(new[] { 5, 2, 450, 2, 3 }, new[] { readMagnets.ID, readMagnets.Stamps, readMagnets.SkipCost, readMagnets.GetEventCounter(), readMagnets.GetEventGoal() });
		Assert.Equal(7, Assert.IsType<MissionPickAmmo>(queue.AccomplishedMissions.Single()).ID);

		MilitaryRank rank = MilitaryRankFactory.GetRankByIndex(2);
		// Only the current stamps come from this call; the read-back RankStamps of 4 is never set
		// here, so it comes from the rank at index 2.
		rank.AddStamps(3);
		rank.Save();
		MilitaryRank readRank = new MilitaryRank();
		Assert.Equal(new[] { 2, 4, 3 }, new[] { readRank.ID, readRank.RankStamps, readRank.CurrentStamps });

		Inventory inventory = new Inventory();
		inventory.CreditInstantRage(4);
		inventory.DailyRewards.Add(new DailyEventsReward(1, 0, RewardType.Coins, 100, RewardType.EnergyDrink, 1) { m_Received = true });
		inventory.m_DailyRewardsSequence = 2;
		inventory.m_DailyRewardsLastReceived = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
		inventory.m_DailyChallengesElapsedTime = 42.5f;
		// GiveItem is the last call before the fresh Inventory reads back, and it comes after the
		// direct field writes.
		inventory.GiveItem(3);
		Inventory readInventory = new Inventory();
		DailyEventsReward reward = readInventory.DailyRewards.Single();
		Assert.Equal(new object[] { 4, true, 2, inventory.m_DailyRewardsLastReceived, 42.5f, RewardType.EnergyDrink, 1, true },
			new object[] { readInventory.GetInstantRages(), readInventory.HasItem(3), readInventory.m_DailyRewardsSequence,
				readInventory.m_DailyRewardsLastReceived, readInventory.m_DailyChallengesElapsedTime, reward.m_Reward2, reward.m_Amount2, reward.m_Received });

		PlayerConfig config = new PlayerConfig();
		// No save call follows these setters; the fresh PlayerConfig still reads both values, as
		// HighScore does in the run tests.
		config.FacebookID = "10000000001";
		config.IsRightHand = false;
		PlayerConfig readConfig = new PlayerConfig();
		Assert.Equal(new object[] { "10000000001", false }, new object[] { readConfig.FacebookID, readConfig.IsRightHand });
	}
}
