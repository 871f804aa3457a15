using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Shared steps of the menu, shop, mission and daily-event tests.
/// </summary>
public abstract class MenuTest : GameTest
{
	/// <summary>Starts the game for a player whose best score so far is high, so a run's end shows no new-high-score screen.</summary>
	protected void StartWithHighScore()
	{
		Application.persistentDataPath = dataPath;
		new Database.Objects.PlayerConfig().HighScore = 1000000;
		Start();
	}

	/// <summary>Steps frames, without waiting for the network, until the condition holds.</summary>
	protected static bool StepUntil(Func<bool> condition, float maxSeconds)
	{
		for (int i = 0; i < (int)(maxSeconds / Session.FRAME_TIME); i++)
		{
			if (condition())
				return true;
			Session.Step();
		}
		return condition();
	}

	/// <summary>Plays a run without touching the screen until the runner dies and the menu state is back.</summary>
	protected static void PlayUntilDead()
	{
		Click("PlayButton");
		Assert.True(StepUntil(() => Session.Game.GetState() == Core.States.MainMenu, 60f), Session.Screen());
		Session.Frames(0.5f);
	}

	/// <summary>How many clickable objects of that name are on screen.</summary>
	protected static int Buttons(string name)
	{
		return Session.Clickables().Count(go => go.name == name);
	}
}
