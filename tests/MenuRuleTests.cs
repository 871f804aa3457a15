using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the menu jobs rest on: coin debits, the billing's answers, stamps and ranks, notifications.
/// </summary>
public class MenuRuleTests : MenuTest
{
	/// <summary>
	/// Inventory.DebitCoins: a spend while stamps are due (here from a paid skip) opens the
	/// mission-complete screen, which continues to the shop tab of the spend; the exact balance may
	/// be spent, one coin more is refused; a spend counts for the spend-coins missions.
	/// </summary>
	[Fact]
	public void CoinDebitRules()
	{
		if (InNewProcess()) return;
		Start();
		BaseData.inventory.CreditCoins(2000);
		Click("MissionsButton");
		Click("SkipButton#1");
		Click("CloseButton");
		Click("ShopButton");
		Click("BuyButton#4");
		Assert.True(Session.IsOnScreen("MissionCompletePanel"), Session.Screen());
		Assert.Equal(2, BaseData.powerupLevel.GetLevel(0));
		Assert.True(StepUntil(() => Buttons("RightButton") == 1, 10f), Session.Screen());
		Click("RightButton");
		Assert.Equal("ShopPanel", Session.CurrentPanel().name);
		Assert.Equal("Boosts", Text("AreaTitle"));

		Missions.MissionSpendCoins spend = new Missions.MissionSpendCoins(BaseData.inventory.GetCoins());
		BaseData.missionEngine.CurrentMissions.Add(spend);
		int coins = BaseData.inventory.GetCoins();
		Assert.False(BaseData.inventory.DebitCoins(coins + 1, Util.MissionCompleteContinueCallback.None));
		Assert.Equal(coins, BaseData.inventory.GetCoins());
		Assert.False(spend.IsCompleted());
		Assert.True(BaseData.inventory.DebitCoins(coins, Util.MissionCompleteContinueCallback.None));
		Assert.Equal(0, BaseData.inventory.GetCoins());
		Assert.True(spend.IsCompleted());
	}

	/// <summary>
	/// InAppPurchases: the billing refuses a coin pack and an item missing from the store, each
	/// answered once with false and nothing credited; a restore is answered once. The coin pack
	/// offered for a shortfall is the smallest that covers it, or the largest when none does.
	/// </summary>
	[Fact]
	public void PurchaseRules()
	{
		if (InNewProcess()) return;
		Start();
		InAppPurchases store = Session.Game.inAppPurchases;
		List<bool> answers = new List<bool>();
		store.PurchaseItem(store.GetPurchasableItemById("com.breakloose.coinspack5000"), answers.Add);
		store.PurchaseItem(null, answers.Add);
		Assert.Equal(new[] { false, false }, answers);
		Assert.Equal(0, BaseData.inventory.GetCoins());
		answers.Clear();
		store.RestoreTransactions(answers.Add);
		Assert.Single(answers);

		Assert.Equal("com.breakloose.coinspack5000", store.GetMinPackageToBuyItem(5000).Id);
		Assert.Equal("com.breakloose.coinspack10000", store.GetMinPackageToBuyItem(5001).Id);
		Assert.Equal("com.breakloose.coinspack60000", store.GetMinPackageToBuyItem(70000).Id);
	}

	/// <summary>
	/// MilitaryOfficer: stamps beyond what a rank still needs fill it, promote, and go on into the
	/// next ranks, each step recorded with its stamps before and added; at the last rank the rank
	/// fills and no promotion follows.
	/// </summary>
	[Fact]
	public void StampsMoveTheRankOn()
	{
		if (InNewProcess()) return;
		List<MilitaryRank> ranks = new List<MilitaryRank> { new MilitaryRank(0, "Rank0", 2), new MilitaryRank(1, "Rank1", 3), new MilitaryRank(2, "Rank2", 4) };
		ranks[0].AddStamps(1);
		MilitaryOfficer officer = new MilitaryOfficer(ranks, ranks[0]);

		IList<MissionStampingForRank> stampings = officer.ReceiveStampsAndImproveRank(new List<IMission> { new Missions.MissionPickMagnet(3) { Stamps = 5 } });
		Assert.Equal(3, stampings.Count);
		Assert.Equal(new[] { 1, 0, 0 }, new[] { stampings[0].GetStampsBefore(), stampings[1].GetStampsBefore(), stampings[2].GetStampsBefore() });
		Assert.Equal(new[] { 1, 3, 1 }, new[] { stampings[0].GetStampsAdded(), stampings[1].GetStampsAdded(), stampings[2].GetStampsAdded() });
		Assert.Equal(ranks[1], stampings[0].GetObtainedRank());
		Assert.Equal(ranks[2], stampings[1].GetObtainedRank());
		Assert.False(stampings[2].DidLevelUp());
		Assert.Equal(2, officer.GetRankIndex());
		Assert.Equal(1, ranks[2].CurrentStamps);
		Assert.Equal(0, ranks[0].CurrentStamps);

		stampings = officer.ReceiveStampsAndImproveRank(new List<IMission> { new Missions.MissionPickMagnet(3) { Stamps = 5 } });
		Assert.Equal(3, stampings[0].GetStampsAdded());
		Assert.False(stampings[0].DidLevelUp());
		Assert.Equal(2, officer.GetRankIndex());
		Assert.True(ranks[2].IsFullyStamped());
	}

	/// <summary>
	/// A notification hidden before its time is up leaves the next one (shown until it is hidden)
	/// on screen when that time has passed.
	/// </summary>
	[Fact]
	public void NotificationHiddenEarlyLeavesTheNextOneShown()
	{
		if (InNewProcess()) return;
		Start();
		NotificationsPanel notifications = Session.Game.notifications;
		notifications.Show("icon_Mike", "First", 2f);
		notifications.Show("icon_Mike", "Second");
		Session.Frames(0.5f);
		notifications.Hide();
		Session.Frames(1f);
		Assert.Equal("Second", Text("Description", "NotificationsPanel"));
		Session.Frames(1.5f);
		Assert.Equal(Vector3.zero, GameObject.Find("Notification").transform.localPosition);
	}
}
