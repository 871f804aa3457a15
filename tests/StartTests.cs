using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void LoadingScreenThenMainMenuWithRankIcon()
	{
		if (InNewProcess()) return;
		Session.Start(dataPath);
		Assert.Contains("LoaderPanel", Session.Screen());
		Assert.NotEqual("", Text("Tip"));
		Assert.True(Session.WaitForMainMenu(), Session.Screen());
		Assert.Contains("RankIcon=level_0", Session.Screen());
		// The weather leans against the camera's 12 degree tilt of the menu.
		Assert.Equal(348f, GameObject.Find("Weather").transform.rotation.eulerAngles.x, 2);
	}

	/// <summary>
	/// Job: progress kept across a restart. Coins (the Facebook reward, two mission skips, a run),
	/// the rank the skipped missions earned at the run's end, the new missions and the music switched
	/// off are all there after a restart.
	/// </summary>
	[Fact]
	public void ProgressKeptAcrossRestart()
	{
		if (InNewProcess()) return;
		Start();
		Click("FriendsButton");
		Click("FacebookLoginButton");
		Click("CloseButton");
		// Enough for two skips, whichever missions were drawn.
		BaseData.inventory.CreditCoins(2000);
		Click("MissionsButton");
		Click("SkipButton#1");
		Click("SkipButton#1");
		Click("CloseButton");
		Click("SettingsButton");
		Click("MusicButton");
		Click("CloseButton");
		PlayUntilRunEnds();
		Assert.Equal(1, BaseData.missionEngine.GetRankIndex());
		// What the restart must show, handed over in a file of the test's data folder.
		File.WriteAllLines(Path.Combine(dataPath, "expected.txt"), new[] {
			BaseData.inventory.GetCoins().ToString(),
			string.Join("|", BaseData.missionEngine.CurrentMissions.Select(m => m.GetDescription())) });
		NewProcess(nameof(Restart));
	}

	private void Restart()
	{
		string[] expected = File.ReadAllLines(Path.Combine(dataPath, "expected.txt"));
		Start();
		Assert.Contains("RankIcon=level_1", Session.Screen());
		Click("ShopButton");
		Assert.Equal(expected[0], Text("CoinsValue"));
		Click("CloseButton");
		Click("MissionsButton");
		Assert.Equal(expected[1], string.Join("|", GameObject.Find("MissionsPanel").GetComponentsInChildren<UILabel>()
			.Where(l => l.name == "Description").Select(l => l.text)));
		Click("CloseButton");
		Click("SettingsButton");
		Assert.Equal("Music off", Text("MusicLabel"));
	}
}
