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
	}

	[Fact]
	public void SecondStart()
	{
		if (InNewProcess()) return;
		Start();
		NewProcess(nameof(Again));
	}

	void Again()
	{
		Start();
		Assert.Contains("ShopButton", Session.Screen());
	}
}
