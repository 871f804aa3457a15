using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Shared steps of the menu, shop, mission, daily-event and after-run tests.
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

	/// <summary>How many clickable objects of that name are on screen.</summary>
	protected static int Buttons(string name)
	{
		return Session.Clickables().Count(go => go.name == name);
	}
}
