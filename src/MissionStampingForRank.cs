/// <summary>
/// Records how one mission's stamps applied to one rank: the stamps held before, the stamps added,
/// and the rank obtained if one was. MissionStampingResult collects these records with the dequeued
/// and current missions after a stamping round.
/// </summary>
public class MissionStampingForRank {
	private IMission mission;
	private MilitaryRank rank;
	private MilitaryRank obtainedRank;
	private int stampsBefore;
	private int stampsAdded;
	
	public MissionStampingForRank(IMission mission, MilitaryRank rank, int stampsBefore, int stampsAdded) {
		this.mission = mission;
		this.rank = rank;
		this.stampsBefore = stampsBefore;
		this.stampsAdded = stampsAdded;
	}
	public MissionStampingForRank(IMission mission, MilitaryRank rank, int stampsBefore, int stampsAdded, MilitaryRank obtainedRank) : this(mission, rank, stampsBefore, stampsAdded) {
		this.obtainedRank = obtainedRank;
	}
	
	public IMission GetMission() { return mission; }
	public MilitaryRank GetRank() { return rank; }
	public int GetStampsBefore() { return stampsBefore; }
	public int GetStampsAdded() { return stampsAdded; }
	/// <summary>
	/// Derived as before plus added. For example, 2 before and 3 added gives 5.
	/// </summary>
	public int GetStampsAfter() { return stampsBefore + stampsAdded; }
	/// <summary>
	/// Only the five-argument constructor sets obtainedRank, so using it is what marks a level-up.
	/// </summary>
	public bool DidLevelUp() { return obtainedRank != null; }
	public MilitaryRank GetObtainedRank() { return obtainedRank; }
}

public class MissionStampingResult {
	public MissionStampingResult() {
	}
	
	public System.Collections.Generic.IList<MissionStampingForRank> Stampings { get; set; }
	public System.Collections.Generic.IList<IMission> MissionSet { get; set; }
	public System.Collections.Generic.IList<IMission> Dequeued { get; set; }
}
