/*
 * Builds three lanes at x = -d, 0 and +d and links them through the centre lane's constructor. It
 * maps track ids to them and passes reset, add and display calls on to each lane.
 */
using System.Collections.Generic;

public class Lanes {

	private IList<Lane> lanes;
    private Lane leftLane;
    private Lane centerLane;
    private Lane rightLane;

    public Lanes(float trackDistance) {
		lanes = new List<Lane>();

        leftLane = new Lane(-trackDistance);
        rightLane = new Lane(trackDistance);
        centerLane = new Lane(0, leftLane, rightLane);

        lanes.Add(leftLane);
        lanes.Add(centerLane);
        lanes.Add(rightLane);
    }

	public Lane GetLane(int trackId) {
		if (trackId == 0) {
			return leftLane;
		}
		// Ids 1 and 3 both map to the centre lane; any id other than 0 to 3 gives null.
		if (trackId == 1 || trackId == 3) {
			return centerLane;
		}
		if (trackId == 2) {
			return rightLane;
		}
		return null;
	}

	public void Reset() {
		foreach (Lane lane in lanes) {
			lane.Reset();
		}
	}

	public void AddInAll(LaneEntity obj) {
		foreach (Lane lane in lanes) {
			lane.Add(obj);
		}
	}

	/// <summary>
	/// An entity goes only into the lane it reports by reference; if it reports no lane from this
	/// set, it is dropped.
	/// </summary>
	public void Add(LaneEntity obj) {
		foreach (Lane lane in lanes) {
			if (obj.GetLane() == lane) {
				lane.Add(obj);
			}
		}
	}

	public void Display() {
		foreach (Lane lane in lanes) {
			lane.Display();
		}
	}
}
