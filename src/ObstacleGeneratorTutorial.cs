/*
 * Supplies obstacles for the tutorial road in a fixed order: the first segment gets the
 * "Tutorial_initialize" object from Pool, and each later segment gets the next name in
 * obstacleNames, with the tutorial deactivated as soon as "Tutorial_finished" is reached.
 */
using UnityEngine;

public class ObstacleGeneratorTutorial : ObstacleGenerator {
	private Tutorial tutorial;
	private int currentObstacle;

	private string[] obstacleNames = { 
		"Tutorial_start",
		"Tutorial_center",
		"Tutorial_pistols",
		"Tutorial_finished"
	};

	public ObstacleGeneratorTutorial(Tutorial tutorial) {
		this.tutorial = tutorial;
		// Starting at -1 makes the first GetNextObstacles call advance to index 0,
		// "Tutorial_start"; Reset restores this.
		this.currentObstacle = -1;
	}

	public override void Reset() {
		base.Reset();
		currentObstacle = -1;
	}

	private void AdvanceIteratorToNextObstacle() {
		currentObstacle++;
	}

	private string GetCurrentObstacleName() {
		return obstacleNames[currentObstacle];
	}

	private void CheckIfTutorialHasFinished() {
		if (GetCurrentObstacleName() == "Tutorial_finished") {
			tutorial.Deactivate();
		} 
	}

	public override Obstacles GetFirstObstacles(GameObject segmentGameObject) {
		GameObject gameObject = Pool.PickObject("Tutorial_initialize", segmentGameObject);
		return gameObject.GetComponent<Obstacles>();
	}

	public override Obstacles GetNextObstacles(GameObject segmentGameObject) {
		AdvanceIteratorToNextObstacle();
		CheckIfTutorialHasFinished();
		GameObject gameObject = Pool.PickObject(GetCurrentObstacleName(), segmentGameObject);
		return gameObject.GetComponent<Obstacles>();
	}
}
