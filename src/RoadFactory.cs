/*
 * Unity component that assembles Road objects; the normal, test and tutorial roads differ only in
 * their segment and obstacle generators, and all get lanes 2.5 wide and a target of 3 segments.
 * PrepareRoadForRealGameplay switches an existing road over to the normal generators.
 */
using UnityEngine;

public class RoadFactory : MonoBehaviour {
	private const float LANE_WIDTH = 2.5f;
	private const int NUMBER_OF_SEGMENTS = 3;

	public Weather weather;
	private GameObject segmentsContainer;

	/// <summary>
	/// Segments are created under this component's own game object; every road-building method
	/// reads segmentsContainer, so Awake must have run before they are called.
	/// </summary>
	private void Awake() {
		segmentsContainer = gameObject;
	}
	
	public Road CreateRoad() {
		RoadChunkGenerator roadChunkGenerator = CreateRoadChunkGenerator();
		return CreateRoadFromGenerator(roadChunkGenerator);
	}

	public Road CreateRoadForTest(int obstaculoSendoTestado) {
		SegmentGenerator segmentGenerator = new SegmentGenerator(segmentsContainer, weather);
		ObstacleGenerator obstacleGenerator = new ObstacleGeneratorTest(obstaculoSendoTestado);
		RoadChunkGenerator roadChunkGenerator  = CreateRoadChunkGenerator(segmentGenerator, obstacleGenerator);
		return CreateRoadFromGenerator(roadChunkGenerator);
	}
	
	public Road CreateRoadForTutorial(Tutorial tutorial) {
		SegmentGenerator segmentGenerator = new SegmentGeneratorTutorial(
			segmentsContainer, weather
		);
		ObstacleGenerator obstacleGenerator = new ObstacleGeneratorTutorial(tutorial);
		RoadChunkGenerator roadChunkGenerator  = CreateRoadChunkGenerator(segmentGenerator, obstacleGenerator);
		return CreateRoadFromGenerator(roadChunkGenerator);
	}

	private RoadChunkGenerator CreateRoadChunkGenerator() {
		SegmentGenerator segmentGenerator = new SegmentGenerator(segmentsContainer, weather);
		ObstacleGenerator obstacleGenerator = new ObstacleGenerator();
		return CreateRoadChunkGenerator(segmentGenerator, obstacleGenerator);
	}
	
	private RoadChunkGenerator CreateRoadChunkGenerator(ISegmentGenerator segmentGenerator, IObstacleGenerator obstacleGenerator) {
		return new RoadChunkGenerator(segmentGenerator, obstacleGenerator);
	}
	
	private Road CreateRoadFromGenerator(RoadChunkGenerator roadChunkGenerator) {
		Lanes lanes = new Lanes(LANE_WIDTH);
		return new Road(lanes, roadChunkGenerator, NUMBER_OF_SEGMENTS);
	} 
	
	/// <summary>
	/// SetRoadChunkGenerator resets the new generator; segments already on the road stay, and later
	/// BuildNewRoad calls take new segments from the normal generators.
	/// </summary>
	public void PrepareRoadForRealGameplay(Road road) {
		RoadChunkGenerator roadChunkGenerator = CreateRoadChunkGenerator();
		road.SetRoadChunkGenerator(roadChunkGenerator);
		road.SetNumberOfSegments(NUMBER_OF_SEGMENTS);
	}
} 
