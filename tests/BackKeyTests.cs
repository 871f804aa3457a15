using Core;
using UnityEngine;
using Xunit;

public class BackKeyTests : GameTest
{
	/// <summary>
	/// Job: the back key. On the main menu it asks to quit (No stays, Yes quits); on the other
	/// screens it goes back: a sub-window first, the pause screen to the run, the new-high-score
	/// screen to the game over, and the screens to the main menu.
	/// </summary>
	[Fact]
	public void QuitConfirmFromMenuAndBackFromOtherScreens()
	{
		if (InNewProcess()) return;
		Start();
		Back("ConfirmWindow");
		Assert.Contains("Message=\"Do you want to quit the game?\"", Session.Screen());
		Click("NoButton");
		Assert.Equal("MainPanel", Session.CurrentPanel().name);

		foreach (string screen in new[] { "Missions", "Shop", "DailyEvents", "Me", "Friends" })
		{
			Click(screen + "Button");
			Assert.Equal(screen + "Panel", Session.CurrentPanel().name);
			Back("MainPanel");
			Assert.False(Session.IsOnScreen(screen + "Panel"), Session.Screen());
		}
		Click("SettingsButton");
		Click("LanguageButton");
		Back("SettingsPanel");
		Assert.Null(Session.FindClickable("CloseLanguageButton"));
		Back("MainPanel");

		Click("PlayButton");
		Assert.True(WaitUntil(() => Session.FindClickable("PauseButton") != null), Session.Screen());
		Click("PauseButton");
		Back("InGamePanel");
		Assert.True(WaitUntil(() => Session.Game.GetState() == States.Running), Session.Screen());
		StepUntilRunEnds();
		Assert.Equal("NewHighScorePanel", Session.CurrentPanel().name);
		Back("GameOverPanel");
		Back("MainPanel");

		Back("ConfirmWindow");
		Click("YesButton");
		Assert.True(Engine.QuitRequested);
	}

	// Presses the back key and checks which screen is then current.
	private static void Back(string current)
	{
		Session.Back();
		Session.Frames(0.5f);
		Assert.True(current == Session.CurrentPanel().name, Session.Screen());
	}
}
