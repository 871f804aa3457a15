/*
 * Keeps the road as a list of segments, oldest first: a full build lays down the military base, a
 * first segment and further segments up to numberOfSegments, and once the player passes a point on
 * the second segment BuildNewRoad drops the oldest and appends new ones, returning removed
 * segments to the chunk generator.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;

public class Road {
	private Lanes lanes;
	private RoadChunkGenerator roadChunkGenerator;
	private List<Segment> segments;

	private int numberOfSegments;
	private bool isBuildNewRoad;

	public Road(Lanes lanes, RoadChunkGenerator roadChunkGenerator, int numberOfSegments) {
		this.lanes = lanes;
		this.roadChunkGenerator = roadChunkGenerator;
		this.segments = new List<Segment>();
		this.numberOfSegments = numberOfSegments;
	}

	public void SetNumberOfSegments(int numberOfSegments) {
		this.numberOfSegments = numberOfSegments;
	}

	public void SetRoadChunkGenerator(RoadChunkGenerator roadChunkGenerator) {
		this.roadChunkGenerator = roadChunkGenerator;
		roadChunkGenerator.Reset();
	}

	public Segment GetSegmentAt(float z) {
		foreach(Segment segment in segments) {
			if (segment.InZ(z)) {
				return segment;
			}
		}
		return null;
	}

	/// <summary>
	/// The base must go in first, because AddSegmentAfterTheLastOne calls Last(), which throws on
	/// an empty list.
	/// </summary>
	public void BuildMilitaryBaseAndSomeSegments() {
		lanes.Reset();
		roadChunkGenerator.Reset();
		RemoveAllSegments();
		BuildMilitaryBase();
		BuildFirstSegment();
		BuildSegments();
	}

	private void BuildMilitaryBase() {
		Segment militaryBase = roadChunkGenerator.GetMilitaryBase();
		segments.Add(militaryBase);
	}

	private void BuildFirstSegment() {
		Segment segment = roadChunkGenerator.GetFirstSegmentWithObstacles();
		AddSegmentAfterTheLastOne(segment);
	}

	private void BuildSegments() {
		// The count includes the military base, so with 3 the road holds the base, the first
		// segment and one more.
		while (segments.Count < numberOfSegments) {
			Segment newSegmentWithObstacles = roadChunkGenerator.GetSegmentWithObstacles();	
			AddSegmentAfterTheLastOne(newSegmentWithObstacles);
		}
	}

	private void AddSegmentAfterTheLastOne(Segment newSegment) {
		Segment segment = segments.Last();
		newSegment.AppendAfter(segment);
		newSegment.OnSegmentAppend(lanes);
		segments.Add(newSegment);
	}

	public bool ShouldBuildNewRoad(float zPlayer) {
		if (isBuildNewRoad) {
			return false;
		}
		// Reads segments[1], so at least two segments must exist before this is called.
		Segment secondSegment = segments[1];
		float zAddNewRoad = secondSegment.GetZAddNewRoad();
		return zPlayer >= zAddNewRoad;
	}

	public IEnumerator BuildNewRoad() {
		// The flag makes a call do nothing while a build is marked in progress; all the work runs
		// before the single yield, so it finishes in the coroutine's first step.
		if (!isBuildNewRoad) {
			isBuildNewRoad = true;
			RemoveFirstSegment();
			BuildSegments();
			isBuildNewRoad = false;
		}
		yield return null;
	}

	private void RemoveAllSegments() {
		while(segments.Count > 0) {
			RemoveFirstSegment();
		}
	}

	private void RemoveFirstSegment() {
		Segment oldestSegment = segments.First();
		segments.Remove(oldestSegment);
		roadChunkGenerator.ReturnSegment(oldestSegment);
	}
		
	public Lanes GetLanes() {
		return lanes;
	}

	public Lane GetLane(int trackId) {
		return lanes.GetLane(trackId);
	}
}
