using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AfterRunTests : MenuTest
{
	/// <summary>
	/// After a run with no new high score: once the runs counted reach PC_RATE_RUNS the rate prompt
	/// shows first; on a later run with no static ad due, the video-reward offer shows (its video
	/// was asked for when the Earn tab looked for one) and pays PC_DEATHVIDEO_REWARD coins.
	/// </summary>
	[Fact]
	public void RatePromptThenVideoRewardOffer()
	{
		if (InNewProcess()) return;
		StartWithHighScore();
		// Earlier runs counted up to the rate prompt.
		PlayerPrefs.SetInt(PrefsKey.RateWindowViewCount, Constants.PC_RATE_RUNS);
		Click("ShopButton");
		Click("EarnCoinsTab");
		Click("CloseButton");

		PlayUntilRunEnds();
		Assert.True(Session.IsOnScreen("RateWindow"), Session.Screen());
		Assert.False(Session.IsOnScreen("ConfirmWindow"), Session.Screen());
		Click("LaterButton");
		Click("HomeButton");

		PlayUntilRunEnds();
		Assert.False(Session.IsOnScreen("RateWindow"), Session.Screen());
		Assert.Equal("Watch a video and get 1500 coins?", Text("Message"));
		int coins = BaseData.inventory.GetCoins();
		Click("YesButton");
		Assert.Equal(coins + Constants.PC_DEATHVIDEO_REWARD, BaseData.inventory.GetCoins());
		Assert.True(Session.IsOnScreen("GameOverPanel"), Session.Screen());
	}

	/// <summary>
	/// A static ad is due after PC_DEATHADS_RUNS runs: the first due run end finds no ad ready and
	/// asks each network of PC_ADSCASCADE_ORDER for one; the next shows the first network's ad in
	/// that order (Batch before Chartboost), offers no video, and starts the count again.
	/// </summary>
	[Fact]
	public void StaticAdFollowsCascadeOrder()
	{
		if (InNewProcess()) return;
		StartWithHighScore();
		Assert.Equal(new[] { "Batch", "Chartboost", "AdMob" }, Constants.PC_ADSCASCADE_ORDER);
		// An ad was shown a while ago and the runs since have reached the count.
		PlayerPrefs.SetString(PrefsKey.LastAdsDisplayed, DateTime.Now.Ticks.ToString());
		PlayerPrefs.SetInt(PrefsKey.RunsToShowAdsOnDeath, Constants.PC_DEATHADS_RUNS);

		PlayUntilRunEnds();
		Assert.True(Batch.AdsModule.HasAdForPlacement("Game Over"));
		Assert.True(ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.locationFromName("Game Over")));
		Click("HomeButton");

		List<string> shown = new List<string>();
		Batch.AdsModule.onAdClosed += delegate(string placement) { shown.Add("Batch " + placement); };
		ChartboostSDK.Chartboost.didDismissInterstitial += delegate(ChartboostSDK.CBLocation location) { shown.Add("Chartboost " + location); };
		PlayUntilRunEnds();
		Assert.Equal(new[] { "Batch Game Over" }, shown);
		Assert.Equal(0, PlayerPrefs.GetInt(PrefsKey.RunsToShowAdsOnDeath));
		Assert.False(Session.IsOnScreen("ConfirmWindow"), Session.Screen());
		Assert.False(Session.IsOnScreen("AdsBlackPanel"), Session.Screen());
		Assert.Equal("GameOverPanel", Session.CurrentPanel().name);
	}
}
