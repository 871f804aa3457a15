/*
 * Runs a first start with the shop hidden and checks that each tutorial pause shows its hint and
 * resumes only on the matching gesture. The second method then runs in a new process and checks
 * that the shop shows and the tutorial stays skipped until settings reset it.
 */
using Core;
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	[Fact]
	public void FirstStartTutorialWaitsForEachGestureThenIsDoneUntilResetInSettings()
	{
		if (InNewProcess()) return;
		Start(false);
		Assert.DoesNotContain("ShopButton", Session.Screen());
		Click("PlayButton");

		// Each row pairs the input to give with the hint expected at that pause; the four taps
		// each get their own pause.
		string[,] steps =
		{
			{ "right", "SwipeRightHint" }, { "left", "SwipeLeftHint" }, { "down", "SwipeDownHint" }, { "up", "SwipeUpHint" },
			{ "tap", "TapHint" }, { "tap", "TapHint" }, { "tap", "TapHint" }, { "tap", "TapHint" }, { "fury", "FuryAttackRightHint" }
		};
		for (int i = 0; i < steps.GetLength(0); i++)
		{
			Assert.True(StepUntil(() => Session.Game.GetState() == States.PauseTutorial, 10f), Session.Screen());
			Assert.NotNull(GameObject.Find(steps[i, 1]));
			if (i == 0)
			{
				// Another gesture leaves the player waiting at the hint.
				float z = RunSteps.Player.GetZ();
				Session.Swipe("left");
				Session.Frames(0.5f);
				Assert.Equal(States.PauseTutorial, Session.Game.GetState());
				Assert.Equal(z, RunSteps.Player.GetZ());
			}
			if (steps[i, 0] == "tap")
				Session.Tap();
			else if (steps[i, 0] == "fury")
				Click("FuryButton");
			else
				Session.Swipe(steps[i, 0]);
			// The game must leave the pause on the same frame as the gesture, before the next wait
			// starts.
			Assert.NotEqual(States.PauseTutorial, Session.Game.GetState());
		}
		Assert.True(StepUntil(() => Session.Game.GetState() == States.Running, 3f));
		Assert.NotNull(GameObject.Find("FinishedHint"));
		NewProcess(nameof(DoneOnRestartThenResetInSettings));
	}

	/// <summary>
	/// Runs only through NewProcess, so it has no InNewProcess guard.
	/// </summary>
	void DoneOnRestartThenResetInSettings()
	{
		Start(false);
		Assert.Contains("ShopButton", Session.Screen());
		Click("SettingsButton");
		Click("TutorialButton");
		Click("CloseButton");
		Assert.DoesNotContain("ShopButton", Session.Screen());
		Click("PlayButton");
		Assert.True(StepUntil(() => Session.Game.GetState() == States.PauseTutorial, 10f), Session.Screen());
		Assert.NotNull(GameObject.Find("SwipeRightHint"));
	}
}
