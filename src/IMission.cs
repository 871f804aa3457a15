/// <summary>
/// Contract for a mission: ID, stamps, rank range, completion check, event handling, and per-run
/// and per-cycle preparation.
/// </summary>
public interface IMission
{
	int ID {get; set; }
	int Stamps {get; set; }
	int MinimumRankIndex {get; set; }
	int MaximumRankIndex {get; set; }
	
	string GetDescription();
	bool IsCompleted();
	bool IsAppropriateForRank(int rankIndex);
	void OnEvent(BreakLooseEvent e);
	void ReceiveEventIfIncomplete(BreakLooseEvent e);
	void PrepareForNextRun();
	void PrepareForNextCycle();
}
