using System;
using System.IO;
using System.Linq;
using Core;
using Database.Objects;
using Subsystems.Roads;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs: play to game over, zombies, power-ups, fury, pause, the new high score; then the rules a run
/// rests on. Where a test needs a known road it writes its own block_data to the data folder, where
/// the game reads downloaded data files before the shipped ones.
/// </summary>
public class RunTests : GameTest
{
	[Fact]
	public void PlayOpeningMovesCoinsDeathGameOverAndTheRunIsStored()
	{
		if (InNewProcess()) return;
		Start();
		GameObject menu = Session.CurrentPanel();
		Click("PlayButton");
		Assert.True(Session.IsOnScreen("InGamePanel"));
		// The menu's panel is destroyed when the run's panel takes its place.
		Assert.True(menu == null);
		Assert.Equal(States.PreparingToRun, Session.Game.GetState());
		Assert.True(StepUntil(() => Session.Game.GetState() == States.Running, 5f));
		// The start block's 8 coins lie in the middle lane, where the run begins.
		Assert.True(StepUntil(() => RunSteps.Player.GetZ() > 48f, 5f));
		Assert.Equal("8", Text("CoinsValue"));

		Session.Swipe("left");
		Session.Frames(0.3f);
		Assert.Equal(-2.5f, RunSteps.Player.transform.position.x);
		Session.Swipe("right");
		Session.Frames(0.3f);
		Assert.Equal(0f, RunSteps.Player.transform.position.x);
		Session.Swipe("up");
		Assert.True(RunSteps.Player.GetY() > 0.5f);
		Assert.True(StepUntil(() => RunSteps.Player.IsOnGround(), 2f));
		Session.Swipe("down");
		Assert.True(RunSteps.Player.IsRolling());

		// Staying in the middle lane the run ends on an obstacle of the next blocks.
		Assert.True(StepUntil(() => Session.IsOnScreen("GameOverPanel"), 60f), Session.Screen());
		Run run = Assert.Single(BaseData.runs.GetAll());
		Assert.True(run.coins >= 8);
		Assert.Equal(run.coins.ToString("D4"), Text("CoinsValue"));
		Assert.Equal("0000", Text("ZombiesValue"));
		Assert.Equal(run.GetScore().ToString("D6"), Text("ScoreValue"));
		Assert.Equal(run.coins.ToString("D6"), Text("CoinsTotalValue"));
		NewProcess(nameof(TheRunAndItsCoinsAreStored));
	}

	void TheRunAndItsCoinsAreStored()
	{
		Start();
		Run run = Assert.Single(BaseData.runs.GetAll());
		Assert.True(run.distance > 60);
		Assert.Equal(run.coins, BaseData.inventory.GetCoins());
	}

	[Fact]
	public void TapKillsANearZombieAndQuickKillsShowACombo()
	{
		if (InNewProcess()) return;
		RunSteps.WriteRoad(dataPath, RunSteps.Zombie(1, 30f) + RunSteps.Zombie(1, 42f));
		Start();
		Click("PlayButton");
		Assert.True(StepUntil(() => Session.Game.GetState() == States.Running, 5f));

		Zombie first = TapAtNextZombie();
		Session.Frames(0.3f);
		Assert.False(first.IsAlive());
		Assert.False(RunSteps.Player.IsInjured());
		Assert.DoesNotContain("Combo=", Session.Screen());

		Zombie second = TapAtNextZombie();
		Session.Frames(0.3f);
		Assert.False(second.IsAlive());
		Assert.False(RunSteps.Player.IsInjured());
		Assert.Contains("Combo=DoubleKill", Session.Screen());
	}

	[Fact]
	public void PickedBoxesGiveTheirEffectsAndShowInTheHud()
	{
		if (InNewProcess()) return;
		RunSteps.WriteRoad(dataPath,
			RunSteps.Box(1, 10f, "magneticBackpack") + RunSteps.Coins(1, 25f, 8) +
			RunSteps.Box(0, 55f, "jetBoots") + RunSteps.Box(0, 58f, "weapon") + RunSteps.Box(0, 61f, "energyDrink") +
			RunSteps.Zombie(0, 140f));
		Start();
		Click("PlayButton");
		Assert.True(StepUntil(() => Session.Game.GetState() == States.Running, 5f));
		Assert.NotNull(GameObject.Find("MagneticCell"));
		Assert.Equal("0", Text("EnergyDrinksCount"));

		// In the left lane the magnet still pulls in the middle lane's coins.
		Session.Swipe("left");
		Assert.True(StepUntil(() => RunSteps.Player.GetZ() > 50f, 5f));
		Assert.Equal("8", Text("CoinsValue"));

		Assert.True(StepUntil(() => RunSteps.Player.GetZ() > 64f, 2f));
		Assert.NotNull(GameObject.Find("SkyrunnerCell"));
		Assert.Equal("5", Text("Bullets"));
		Assert.Equal("1", Text("EnergyDrinksCount"));

		// Jet boots: a jump well above the 1.9 m of a plain one.
		Session.Swipe("up");
		float top = 0f;
		Assert.True(StepUntil(() => { top = Math.Max(top, RunSteps.Player.GetY()); return RunSteps.Player.IsOnGround(); }, 4f));
		Assert.True(top > 2.5f, "top " + top);

		// Pistols: two shots from afar kill the zombie ahead.
		Zombie zombie = Road.GetNearZombies(0).Single();
		Assert.True(StepUntil(() => zombie.GetZ() - RunSteps.Player.GetZ() < 25f, 5f));
		Session.Tap();
		Session.Frames(0.3f);
		Session.Tap();
		Session.Frames(0.3f);
		Assert.Equal("3", Text("Bullets"));
		Assert.False(zombie.IsAlive());
		Assert.True(zombie.GetZ() - RunSteps.Player.GetZ() > 6f);
	}

	[Fact]
	public void EnergyDrinkStartsAFuryThatSurvivesACarCrash()
	{
		if (InNewProcess()) return;
		RunSteps.WriteRoad(dataPath, RunSteps.Obstacle("car_01", 1, 50f));
		Application.persistentDataPath = dataPath;
		new Inventory().CreditInstantRage(1);
		Start();
		Click("PlayButton");
		Assert.True(StepUntil(() => Session.Game.GetState() == States.Running, 5f));
		Assert.Equal("1", Text("EnergyDrinksCount"));

		Click("FuryButton");
		Assert.Equal("0", Text("EnergyDrinksCount"));
		Assert.True(RunSteps.Player.WithFuryAttack());
		Assert.True(GameObject.Find("FuryProgress").GetComponent<UIProgressBar>().value > 0.8f);

		// A frontal car crash is deadly, but the fury turns it into a super jump and ends; a swipe up
		// in the air leaves the super jump going.
		Assert.True(StepUntil(() => RunSteps.Player.IsSuperJumping(), 3f));
		Session.Swipe("up");
		Assert.True(RunSteps.Player.IsSuperJumping());
		Assert.True(StepUntil(() => RunSteps.Player.GetZ() > 60f, 3f));
		Session.Frames(0.5f);
		Assert.False(RunSteps.Player.IsDying());
		Assert.False(RunSteps.Player.WithFuryAttack());
		Assert.Equal(0, BaseData.inventory.GetInstantRages());
	}

	[Fact]
	public void PauseFreezesResumeCountsDownQuitGoesToTheMenu()
	{
		if (InNewProcess()) return;
		Start();
		Click("PlayButton");
		Assert.True(StepUntil(() => Session.Game.GetState() == States.Running, 5f));
		Session.Frames(0.3f);

		Click("PauseButton");
		Assert.Equal("PausePanel", Session.CurrentPanel().name);
		float z = RunSteps.Player.GetZ();
		Session.Frames(1f);
		Assert.Equal(z, RunSteps.Player.GetZ());

		Click("ResumeButton");
		Assert.True(Session.IsOnScreen("InGamePanel"));
		Assert.Equal("3", Text("Seconds"));
		Session.Frames(1.5f);
		Assert.Equal(z, RunSteps.Player.GetZ());
		Assert.True(StepUntil(() => Session.Game.GetState() == States.Running, 3f));
		Session.Frames(0.5f);
		Assert.True(RunSteps.Player.GetZ() > z + 5f);

		Click("PauseButton");
		Click("QuitButton");
		Assert.Equal("MainPanel", Session.CurrentPanel().name);
		Assert.Equal(States.MainMenu, Session.Game.GetState());
		Assert.Empty(BaseData.runs.GetAll());
		Assert.Equal(0, BaseData.inventory.GetCoins());
	}

	[Fact]
	public void RunThatBeatsTheBestShowsTheNewHighScore()
	{
		if (InNewProcess()) return;
		Application.persistentDataPath = dataPath;
		new PlayerConfig().HighScore = 50;
		Start();
		PlayUntilRunEnds();
		Assert.Equal("NewHighScorePanel", Session.CurrentPanel().name);
		int score = int.Parse(Text("Score", "NewHighScorePanel"));
		Assert.True(score > 50);
		Assert.Equal(score, int.Parse(Text("ScoreValue", "GameOverPanel")));
		Click("CloseButton");
		Assert.False(Session.IsOnScreen("NewHighScorePanel"));
		Assert.Equal(score, new PlayerConfig().HighScore);
	}

	// ---- rules the runs rest on ----

	[Fact]
	public void HighScoreKeepsTheHigherAndFlagsOnlyABeatenOne()
	{
		if (InNewProcess()) return;
		Application.persistentDataPath = dataPath;
		PlayerConfig config = new PlayerConfig();
		config.HighScore = 100;
		Assert.True(BaseData.HasNewHighScore);
		BaseData.HasNewHighScore = false;
		config.HighScore = 80;
		config.HighScore = 100;
		Assert.False(BaseData.HasNewHighScore);
		Assert.Equal(100, new PlayerConfig().HighScore);
		config.HighScore = 101;
		Assert.True(BaseData.HasNewHighScore);
		Assert.Equal(101, new PlayerConfig().HighScore);
	}

	[Fact]
	public void ObstaclesAreJumpedHitFromTheSideOrFrontAndASecondHitKills()
	{
		if (InNewProcess()) return;
		RunSteps.WriteRoad(dataPath,
			RunSteps.Obstacle("obstacle_barricade_03", 1, 30f) + RunSteps.Obstacle("car_01", 0, 50f) +
			RunSteps.Obstacle("obstacle_barricade_01", 1, 70f));
		Start();
		Click("PlayButton");
		Assert.True(StepUntil(() => Session.Game.GetState() == States.Running, 5f));

		// A low barricade is cleared by a jump.
		Assert.True(StepUntil(() => RunSteps.Player.GetZ() > 26f, 2f));
		Session.Swipe("up");
		Assert.True(StepUntil(() => RunSteps.Player.GetZ() > 36f, 2f));
		Assert.False(RunSteps.Player.IsInjured());

		// Moving into a car beside injures and bounces the player back to the lane.
		Assert.True(StepUntil(() => RunSteps.Player.GetZ() > 52f, 2f));
		Session.Swipe("left");
		Session.Frames(0.3f);
		Assert.True(RunSteps.Player.IsInjured());
		Assert.False(RunSteps.Player.IsDying());
		Assert.Equal(1, RunSteps.Player.GetTrack());

		// A frontal hit while still injured kills.
		Assert.True(StepUntil(() => RunSteps.Player.IsDying(), 2f));
		Assert.Equal(CollisionType.Front, RunSteps.Player.GetLastCollision());
		Assert.True(StepUntil(() => Session.IsOnScreen("GameOverPanel"), 5f));
	}

	/// <summary>Steps until the next live zombie in the player's lane is under 3 m ahead, then taps.</summary>
	static Zombie TapAtNextZombie()
	{
		Zombie zombie = Road.GetNearZombies(RunSteps.Player.GetTrack()).First(z => z.IsAlive());
		Assert.True(StepUntil(() => zombie.GetZ() - RunSteps.Player.GetZ() < 3f, 5f));
		Session.Tap();
		return zombie;
	}
}

/// <summary>The runner, and the roads the run tests write; the tutorial tests share the runner.</summary>
static class RunSteps
{
	public static BreakLoosePlayer Player
	{
		get { return Session.Game.player; }
	}

	/// <summary>
	/// A road as a downloaded block_data file: a start block with these objects, then only empty
	/// blocks, so the road is the same on every run.
	/// </summary>
	public static void WriteRoad(string dataPath, string startObjects)
	{
		string folder = Path.Combine(dataPath, "data_files");
		Directory.CreateDirectory(folder);
		File.WriteAllText(Path.Combine(folder, "block_data"), "<blocks>" + Block("start", startObjects) + Block("empty", "") + "</blocks>");
	}

	static string Block(string name, string objects)
	{
		return "<block><name>" + name + "</name><difficult>1</difficult><maxRank>14</maxRank><meters>200</meters><objects>" + objects + "</objects></block>";
	}

	public static string Obstacle(string name, int track, float z, string more = "")
	{
		return "<o><name>" + name + "</name><track>" + track + "</track><z>" + z.ToString(System.Globalization.CultureInfo.InvariantCulture) + "</z><y>0</y>" + more + "</o>";
	}

	/// <summary>A static zombie.</summary>
	public static string Zombie(int track, float z)
	{
		return Obstacle("zombie", track, z, "<behaviour>0</behaviour>");
	}

	public static string Coins(int track, float z, int count)
	{
		return Obstacle("coinReplicator", track, z, "<count>" + count + "</count><directionLast>1</directionLast>");
	}

	/// <summary>A box that always shows, of one kind: energyDrink, magneticBackpack, jetBoots or weapon.</summary>
	public static string Box(int track, float z, string kind)
	{
		string more = "<diceCost>10</diceCost><forceShow>1</forceShow>";
		foreach (string k in new[] { "energyDrink", "magneticBackpack", "jetBoots", "weapon" })
			more += "<" + k + ">" + (k == kind ? 1 : 0) + "</" + k + ">";
		return Obstacle("boxPowerup", track, z, more);
	}
}
