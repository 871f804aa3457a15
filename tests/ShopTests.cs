using System;
using UnityEngine;
using Xunit;

public class ShopTests : MenuTest
{
	/// <summary>
	/// Me: an accessory bought with coins is owned and worn (its button then offers Unequip), and
	/// stays so after a restart; one that costs more than the coins held offers the smallest coin
	/// pack that covers the shortfall, and yes leads to the coin shop.
	/// </summary>
	[Fact]
	public void MeBuyAndEquipAccessoryThenTooFewCoinsOffersCoinPack()
	{
		if (InNewProcess()) return;
		Start();
		BaseData.inventory.CreditCoins(1000);
		Click("MeButton");
		Assert.Contains("Cost=\"750 :coin:\"", Session.Screen());

		Click("BuyEquipButton#2");
		Assert.Equal(250, BaseData.inventory.GetCoins());
		Assert.Contains("Cost=\"Unequip\"", Session.Screen());

		Click("BuyEquipButton#1");
		Assert.Equal("You need 4750 more coins. Buy a pack of 5000 coins?", Text("Message"));
		Assert.Equal(250, BaseData.inventory.GetCoins());
		Click("YesButton");
		Assert.Equal("ShopPanel", Session.CurrentPanel().name);
		Assert.Equal("Buy coins", Text("AreaTitle"));
		NewProcess(nameof(AccessoryAfterRestart));
	}

	void AccessoryAfterRestart()
	{
		Start();
		Click("MeButton");
		Assert.Contains("Cost=\"Unequip\"", Session.Screen());
		Assert.Equal(250, BaseData.inventory.GetCoins());
	}

	/// <summary>
	/// Boosts: an upgrade costs its level's price, moves its bar on and asks the next level's
	/// price; an energy drink costs 300 and adds one drink.
	/// </summary>
	[Fact]
	public void BoostsUpgradeAndEnergyDrink()
	{
		if (InNewProcess()) return;
		Start();
		BaseData.inventory.CreditCoins(1000);
		Click("ShopButton");
		Assert.Contains("Count=\"You have: 0\"", Session.Screen());

		// The rows: double coins, starter pack, energy drink, then the pistols upgrade.
		Click("BuyButton#4");
		Assert.Equal(500, BaseData.inventory.GetCoins());
		Assert.Equal(2, BaseData.powerupLevel.GetLevel(0));
		Assert.Contains("Progress=0.25", Session.Screen());
		// The pistols row now asks 1000, as the instant-rage row does.
		Assert.Equal(2, Session.Screen().Split("Cost=\"1000 :coin:\"").Length - 1);

		Click("BuyButton#3");
		Assert.Equal(200, BaseData.inventory.GetCoins());
		Assert.Equal(1, BaseData.inventory.GetInstantRages());
		Assert.Contains("Count=\"You have: 1\"", Session.Screen());
		Assert.Equal("200", Text("CoinsValue"));
	}

	/// <summary>
	/// After a run, the double-coins offer and a coin pack, both refused by the billing, change
	/// nothing and leave no wait window; restoring purchases restores nothing.
	/// </summary>
	[Fact]
	public void RefusedPurchasesChangeNothingAndRestore()
	{
		if (InNewProcess()) return;
		StartWithHighScore();
		PlayUntilRunEnds();
		int coins = BaseData.inventory.GetCoins();

		Click("DoubleCoinsButton");
		Assert.True(Session.IsOnScreen("DoubleCoinsPanel"), Session.Screen());
		Click("BuyButton");
		Assert.False(Session.IsOnScreen("WaitWindow"), Session.Screen());
		Assert.Equal(1, Buttons("BuyButton"));
		Assert.False(BaseData.inventory.HasDoubleCoins());
		Click("CloseButton");

		Click("BuyCoinsButton");
		Assert.Equal("Buy coins", Text("AreaTitle"));
		Click("BuyButton#1");
		Click("RestoreButton");
		Assert.False(Session.IsOnScreen("WaitWindow"), Session.Screen());
		Assert.Equal("ShopPanel", Session.CurrentPanel().name);
		Assert.Equal(coins, BaseData.inventory.GetCoins());
		Assert.Equal(coins.ToString(), Text("CoinsValue"));
		Assert.False(BaseData.inventory.HasDoubleCoins());
	}

	/// <summary>
	/// Earn coins: the sponsored video pays its energy drink and is offered again only once its
	/// waiting time has passed; a followed link pays once and opens its page; rating pays the
	/// rate reward, opens the store page and leaves the tab.
	/// </summary>
	[Fact]
	public void EarnCoinsVideoLinkAndRate()
	{
		if (InNewProcess()) return;
		Start();
		Click("ShopButton");
		// The first look at the tab asks the ad network for a video; the next look offers it.
		Click("EarnCoinsTab");
		Click("BoostsTab");
		Click("EarnCoinsTab");
		Assert.Contains("Amount=\"1 :energy_drink:\"", Session.Screen());

		Click("WatchVideoButton");
		Assert.Equal(1, BaseData.inventory.GetInstantRages());
		Click("BoostsTab");
		Click("EarnCoinsTab");
		Assert.DoesNotContain(":energy_drink:", Session.Screen());
		PlayerPrefs.SetString(PrefsKey.CanWatchMainMenuVideo, DateTime.Now.AddMinutes(-Constants.PC_EARN_MINUTES).Ticks.ToString());
		Click("BoostsTab");
		Click("EarnCoinsTab");
		Assert.Contains("Amount=\"1 :energy_drink:\"", Session.Screen());

		int coins = BaseData.inventory.GetCoins();
		Assert.Equal(2, Buttons("LikeButton"));
		Click("LikeButton#1");
		Assert.Equal(coins + Constants.PC_FOLLOW_LINK_REWARD, BaseData.inventory.GetCoins());
		Assert.Contains("https://social.example/game-page", Engine.OpenedURLs);
		Click("BoostsTab");
		Click("EarnCoinsTab");
		Assert.Equal(1, Buttons("LikeButton"));

		Click("RateButton");
		Click("RateNowButton");
		Assert.Equal(coins + Constants.PC_FOLLOW_LINK_REWARD + Constants.PC_RATE_REWARD, BaseData.inventory.GetCoins());
		Assert.Contains("market://details?id=com.belvelin.breakloose", Engine.OpenedURLs);
		Click("BoostsTab");
		Click("EarnCoinsTab");
		Assert.Equal(0, Buttons("RateButton"));
	}
}
