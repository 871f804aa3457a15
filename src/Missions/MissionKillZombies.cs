/*
 * Counts zombie kill events toward a goal, with its own counter and versioned save format rather
 * than MissionThatCountsEvents. Subclasses narrow which kills count by overriding
 * SatisfiesCondition, and GetDescription and IsCompleted read the same two fields.
 */
using System.IO;


namespace Missions
{
	public class MissionKillZombies : Mission
	{
		protected int zombies;
		protected int zombiesGoal;

		public MissionKillZombies(int zombies)
		{
			this.zombies = 0;
			this.zombiesGoal = zombies;
		}
		public MissionKillZombies(BinaryReader reader)
		{
			Load(reader);
		}

		protected override string m_Description { get { return GetType().Name; } }
		protected override string m_Remaining { get { return "MissionKillZombiesRemaining"; } }

		public override void Load(BinaryReader reader)
		{
			base.Load(reader);

			var version = reader.ReadInt32();
			// Only version 0 is read; any other version leaves both fields untouched.
			switch (version)
			{
				case 0:
					zombies = reader.ReadInt32();
					// Single-run missions discard any stored count on load, matching Save writing
					// zero for them.
					if (ValidForSingleRun) zombies = 0;
					zombiesGoal = reader.ReadInt32();
					break;
			}
		}

		public override void Save(BinaryWriter writer)
		{
			base.Save(writer);
			writer.Write(0);
			writer.Write(ValidForSingleRun ? 0 : zombies);
			writer.Write(zombiesGoal);
		}

		public override string GetDescription()
		{
			string description = Localization.Get(m_Description);
			string remaining = Localization.Get(m_Remaining);
			// The remaining text appears only after the first kill and before completion; e.g.
			// goal 10 with 4 kills formats the description with 10 and the remaining text with 6.
			if (zombies > 0 && !IsCompleted())
			{
				return string.Format(description, zombiesGoal) + string.Format(remaining, zombiesGoal - zombies);
			}

			return string.Format(description, zombiesGoal);
		}

		public override bool IsCompleted()
		{
			return zombies >= zombiesGoal;
		}

		public override void OnEvent(BreakLooseEvent e)
		{
			if (e is ZombieKilledEvent)
			{
				var ze = (ZombieKilledEvent) e;

				if (SatisfiesCondition(ze))
				{
					zombies++;
				}
			}
		}

		protected virtual bool SatisfiesCondition(ZombieKilledEvent e)
		{
			return true;
		}

		protected override void Reset()
		{
			zombies = 0;
		}
	}
}
