/// <summary>
/// Links an officer's rank progress to a set of missions. The constructor builds the officer from
/// the default ranks and a mission set from a queue, which comes from the factory when empty, then
/// saves that queue. UpdateRankAndMissionSet stamps the completed current missions onto the
/// officer, accomplishes them, draws new random missions for the rank index reached, and saves both
/// the rank and the queue. GetObtainedMilitaryRank previews that rank without changing any state.
/// The other members forward events and preparation calls, or expose rank data.
/// </summary>
public class MissionEngine {
	private MilitaryOfficer officer;
	private Missions.MissionSet missionSet;
	public MissionEngine() {
		officer = LoadOfficer();
		missionSet = LoadMissionSet();
		// Saving right away means a queue that was just filled from the factory is stored too.
		missionSet.queue.Save();
	}
	public System.Collections.Generic.IList<IMission> CurrentMissions { get { return missionSet.CurrentMissions; } }
	public System.Collections.Generic.IList<IMission> AccomplishedMissions { get { return missionSet.queue.AccomplishedMissions; } }
	
	private MilitaryOfficer LoadOfficer() {
		System.Collections.Generic.IList<MilitaryRank> ranks = LoadOrInitializeRanks();
		MilitaryRank currentRank = LoadOrInitializeCurrentRank(ranks);
		return new MilitaryOfficer(ranks, currentRank);
	}
	private System.Collections.Generic.IList<MilitaryRank> LoadOrInitializeRanks() {
		return MilitaryRankFactory.GetDefaultRanks();
	}
	/// <summary>
	/// When the newly constructed rank has ID -1, the first rank in the list replaces it and is
	/// saved, so the list must hold at least one rank or the index throws.
	/// </summary>
	private MilitaryRank LoadOrInitializeCurrentRank(System.Collections.Generic.IList<MilitaryRank> ranks) {
		MilitaryRank currentRank = new MilitaryRank();
		if (currentRank.ID == -1) {
			currentRank = ranks[0];
			currentRank.Save();
		}
		return currentRank;
	}
	
	private Missions.MissionSet LoadMissionSet() {
		Missions.MissionQueue queue = new Missions.MissionQueue();
		if (queue.IsEmpty()) {
			queue = Missions.MissionQueue.InstanceWithQueuedMissionsFromFactory();
		}
		Missions.RandomMissionDequeuer dequeuer = new Missions.RandomMissionDequeuer(queue, new System.Random());
		return new Missions.MissionSet(queue, dequeuer);
	}
	
	public bool HasStampsToReceive() {
		return missionSet.GetCompletedCurrentMissions().Count > 0;
	}
	/// <summary>
	/// Stamps are applied before the mission set changes, and new missions are then drawn with the
	/// rank index reached after stamping. Rank and queue are saved only after both steps.
	/// </summary>
	public MissionStampingResult UpdateRankAndMissionSet() {
		MissionStampingResult result = new MissionStampingResult();
		UpdateRankAndResult(result);
		UpdateMissionSetAndResult(result);
		
		officer.GetMilitaryRank().Save();
		missionSet.queue.Save();
		
		return result;
	}
	/// <summary>
	/// Uses the same completed current missions as UpdateRankAndMissionSet, but only reads them, so
	/// the officer and the mission set stay unchanged.
	/// </summary>
	public MilitaryRank GetObtainedMilitaryRank() {
		MilitaryRank rank = officer.GetMilitaryRank();
		System.Collections.Generic.IList<IMission> completedCurrentMissions = missionSet.GetCompletedCurrentMissions();
		int totalAwardedStamps = rank.CurrentStamps;
		foreach (IMission mission in completedCurrentMissions) {
			totalAwardedStamps += mission.Stamps;
		}
		// Converts the stamps the rank already holds plus those of every completed current mission
		// into rank steps, spending each rank's RankStamps in turn, as MilitaryOfficer stamps them.
		// Example: 5 stamps against a rank needing 3 leaves 2, so the next rank is taken; 2 minus
		// its cost ends below zero and the loop stops there. An exact match (3 of 3) fills the rank
		// and takes the next.
		while (totalAwardedStamps > 0) {
			totalAwardedStamps -= rank.RankStamps;
			if (totalAwardedStamps >= 0) {
				rank = MilitaryRankFactory.GetRankByIndex(rank.ID + 1);
			}
		}
		return rank;
	}
	
	private void UpdateRankAndResult(MissionStampingResult result) {
		System.Collections.Generic.IList<IMission> completedCurrentMissions = missionSet.GetCompletedCurrentMissions();
		result.Stampings = officer.ReceiveStampsAndImproveRank(completedCurrentMissions);
	}
	private void UpdateMissionSetAndResult(MissionStampingResult result) {
		missionSet.AccomplishCompletedMissions();
		System.Collections.Generic.IList<IMission> dequeued = missionSet.DequeueRandomMissions(officer.GetRankIndex());
		// Both lists are copied into new List instances, so the result keeps the dequeued and
		// current missions as they stood at this point.
		result.Dequeued = new System.Collections.Generic.List<IMission>(dequeued);
		result.MissionSet = new System.Collections.Generic.List<IMission>(missionSet.CurrentMissions);
	}
	/// <summary>
	/// True only when the officer is at rank index 0 and at least one stamping obtained a new rank.
	/// </summary>
	private bool DidCycleBackToFirstRank(System.Collections.Generic.IList<MissionStampingForRank> stampings) {
		if (officer.GetRankIndex() == 0) {
			foreach (MissionStampingForRank stamping in stampings) {
				if (stamping.DidLevelUp()) {
					return true;
				}
			}
		}
		return false;
	}
	
	public void OnEvent(BreakLooseEvent e) {
		missionSet.OnEvent(e);
	}
	/// <summary>
	/// Draws random missions suited to the current rank index into the current set, then saves the
	/// queue. The returned list of dequeued missions is not kept.
	/// </summary>
	public void PrepareForGameplay() {
		missionSet.DequeueRandomMissions(officer.GetRankIndex());
		missionSet.queue.Save();
	}
	public void PrepareForNextRun() {
		missionSet.PrepareForNextRun();
	}
	public void SaveCurrentMissions() {
		missionSet.queue.Save();
	}
	
	public MilitaryRank GetMilitaryRank() { return officer.GetMilitaryRank(); }
	public int GetRankIndex() { return officer.GetRankIndex(); }
	public string GetMilitaryRankName() { return officer.GetMilitaryRankName(); }
	public string GetNextMilitaryRankName() { return officer.GetNextMilitaryRankName(); }
}
