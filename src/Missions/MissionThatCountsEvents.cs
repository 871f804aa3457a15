/*
 * Base for missions that count matching events toward a goal. Subclasses decide in OnEvent when to
 * call IncreaseEventCounter. IsCompleted, GetDescription and the versioned save all read the same
 * counter and goal.
 */
using System.IO;


namespace Missions
{
	public abstract class MissionThatCountsEvents : Mission
	{
		public int version;

		private int times;
		private int timesGoal;

		public MissionThatCountsEvents() {}

		public MissionThatCountsEvents(int times)
		{
			this.times = 0;
			this.timesGoal = times;
		}

		public MissionThatCountsEvents(BinaryReader reader)
		{
			Load(reader);
		}

		protected override string m_Description { get { return GetType().Name; } }
		protected override string m_Remaining { get { return "MissionThatCountsEventsRemaining"; } }

		public override void Load(BinaryReader reader)
		{
			base.Load(reader);
			version = reader.ReadInt32();
			// Versions 0 and 1 share one layout; Save writes 1, and any other version leaves the
			// counters unchanged.
			switch (version)
			{
				case 0:
				case 1:
					times = reader.ReadInt32();
					// Single-run missions drop the stored count on load, matching Save writing
					// zero for them.
					if (ValidForSingleRun) times = 0;
					timesGoal = reader.ReadInt32();
					break;
			}
		}

		public override void Save(BinaryWriter writer)
		{
			base.Save(writer);
			writer.Write(1);
			writer.Write(ValidForSingleRun ? 0 : times);
			writer.Write(timesGoal);
		}

		public int GetEventCounter()
		{
			return times;
		}

		public int GetEventGoal()
		{
			return timesGoal;
		}

		protected void ResetEventCounter()
		{
			times = 0;
		}

		protected void IncreaseEventCounter()
		{
			++times;
		}

		protected bool JustOneTime()
		{
			return timesGoal == 1;
		}

		public override bool IsCompleted()
		{
			return times >= timesGoal;
		}

		protected override void Reset()
		{
			ResetEventCounter();
		}

		public override string GetDescription()
		{
			string description = Localization.Get(m_Description);
			string remaining = Localization.Get(m_Remaining);
			// Remaining text shows only once progress has started and the goal is unmet; e.g. goal
			// 5 with 2 counted adds remaining 3.
			if (times > 0 && !IsCompleted())
			{
				return string.Format(description, timesGoal) + string.Format(remaining, timesGoal - times);
			}
			
			return string.Format(description, timesGoal);
		}
	}
}
