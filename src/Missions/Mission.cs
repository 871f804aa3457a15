using System.IO;

namespace Missions {
public abstract class Mission : IMission {
	
	public Mission() {
		ValidForSingleRun = false;
		ForcedCompleted = false;
		SkipCost = 1000;
	}
	
	public int ID { get; set; }
	public int Stamps { get; set; }
	public int MinimumRankIndex { get; set; }
	public int MaximumRankIndex { get; set; }
	public int SkipCost { get; set; }
	protected bool ValidForSingleRun { get; set; }
	public bool ForcedCompleted { get; set; }
	
	abstract protected string m_Description { get; }
	
	abstract protected string m_Remaining { get; }
	
	abstract protected void Reset();

	public void ReceiveEventIfIncomplete(BreakLooseEvent e) {
		// Events are dropped entirely during the tutorial, so no progress builds up there.
		if (BaseData.playerConfig.InTutorial) return;
		if (!IsCompleted()) {
			this.OnEvent(e);
		}
	}
	
	/// <summary>
	/// Both bounds are inclusive.
	/// </summary>
	public bool IsAppropriateForRank(int rankIndex) {
		return MinimumRankIndex <= rankIndex && rankIndex <= MaximumRankIndex;
	}
	
	/// <summary>
	/// Only single-run missions lose their progress between runs; PrepareForNextCycle always
	/// resets.
	/// </summary>
	public virtual void PrepareForNextRun() {
		if (ValidForSingleRun) {
			Reset();
		}
	}
	public void PrepareForNextCycle() {
		Reset();
	}
	
	/// <summary>
	/// Version 2 stores ForcedCompleted (a paid skip) before the version 1 fields. Version 1 stores
	/// SkipCost first and then falls through to the version 0 fields. Version 0
	/// data keeps the constructor's SkipCost of 1000, and an unknown version reads nothing further.
	/// </summary>
	public virtual void Load(BinaryReader reader) {
		int version = reader.ReadInt32();
		switch (version) {
			case 2: ForcedCompleted = reader.ReadBoolean(); goto case 1;
			case 1: SkipCost = reader.ReadInt32(); goto case 0;
			case 0:
				ID = reader.ReadInt32();
				Stamps = reader.ReadInt32();
				MinimumRankIndex = reader.ReadInt32();
				MaximumRankIndex = reader.ReadInt32();
				ValidForSingleRun = reader.ReadBoolean();
				break;
		}
	}
	/// <summary>
	/// The field order has to match the version 2 branch of Load.
	/// </summary>
	public virtual void Save(BinaryWriter writer) {
		writer.Write(2);
		writer.Write(ForcedCompleted);
		writer.Write(SkipCost);
		writer.Write(ID);
		writer.Write(Stamps);
		writer.Write(MinimumRankIndex);
		writer.Write(MaximumRankIndex);
		writer.Write(ValidForSingleRun);
	}
	
	public abstract string GetDescription();
	public abstract bool IsCompleted();
	public abstract void OnEvent(BreakLooseEvent e);	
}

} // namespace Missions
