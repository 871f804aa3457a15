/*
 * Combines a segment generator and an obstacle generator: each segment is fetched first, its game
 * object is passed to the obstacle generator and the result is attached with SetObstacles, using
 * the "first" calls for the opening segment and the "next" calls afterwards. Reset and
 * ReturnSegment forward to both generators.
 */
using UnityEngine;

public class RoadChunkGenerator {
	private ISegmentGenerator segmentGenerator;
	private IObstacleGenerator obstacleGenerator;

	public RoadChunkGenerator(ISegmentGenerator segmentGenerator, IObstacleGenerator obstacleGenerator) {
		this.segmentGenerator = segmentGenerator;
		this.obstacleGenerator = obstacleGenerator;
	}

	public virtual void Reset() {
		segmentGenerator.Reset();
		obstacleGenerator.Reset();
	}

	public Segment GetMilitaryBase() {
		return segmentGenerator.GetMilitaryBase();
	}

	public Segment GetFirstSegmentWithObstacles() {
		Segment segment = GetFirstSegment();
		Obstacles obstacles = GetFirstObstacles(segment.gameObject);
		segment.SetObstacles(obstacles);
		return segment;
	}

	public Segment GetSegmentWithObstacles() {
		Segment segment = GetNextSegment();
		Obstacles obstacles = GetNextObstacles(segment.gameObject);
		segment.SetObstacles(obstacles);
		return segment;
	}

	private Segment GetFirstSegment() {
		return segmentGenerator.GetFirstSegment();
	}

	protected Segment GetNextSegment() {
		return segmentGenerator.GetNextSegment();
	}

	private Obstacles GetFirstObstacles(GameObject segmentGameObject) {
		return obstacleGenerator.GetFirstObstacles(segmentGameObject);
	}

	protected Obstacles GetNextObstacles(GameObject segmentGameObject) {
		return obstacleGenerator.GetNextObstacles(segmentGameObject);
	}

	public void ReturnSegment(Segment segment) {
		Obstacles obstacles = segment.GetObstacles();
		// Segments with no obstacles attached, such as the military base, which gets none here,
		// skip the obstacle return.
		if (obstacles != null) {
			obstacleGenerator.ReturnObstacle(obstacles);
		}
		segmentGenerator.ReturnSegment(segment);
	}
}
