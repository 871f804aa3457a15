/*
 * Completes when a goal number of zombie kills fall within a window of secondsGoal. Each kill's
 * time is appended to deathTimes. Once the list holds the goal count, CheckForCompletion compares
 * its oldest and newest entries and either marks the mission completed or drops the oldest, so the
 * list slides forward one kill at a time.
 */
using System.Collections.Generic;
using System.IO;
using Subsystems.Roads;


namespace Missions
{
	public class MissionKillZombiesInSeconds : Mission
	{
		private int zombiesGoal;
		private float secondsGoal;

		private bool completed;
		private List<float> deathTimes;

		public MissionKillZombiesInSeconds(int zombies, float seconds)
		{
			this.zombiesGoal = zombies;
			this.secondsGoal = seconds;
			this.completed = false;
			this.deathTimes = new List<float>();
			this.ValidForSingleRun = true;
		}
		public MissionKillZombiesInSeconds(BinaryReader reader)
		{
			// The list must exist before Load, since Load appends the stored times to it.
			deathTimes = new List<float>();
			Load(reader);
		}
		protected override string m_Description { get { return GetType().Name; } }
		protected override string m_Remaining { get { return string.Empty; } }

		public override void Load(BinaryReader reader)
		{
			base.Load(reader);
			var version = reader.ReadInt32();
			switch (version)
			{
				case 0:
					zombiesGoal = reader.ReadInt32();
					secondsGoal = reader.ReadInt32();
					completed = reader.ReadBoolean();
					int deaths = reader.ReadInt32();
					for (int i = 0; i < deaths; ++i)
					{
						deathTimes.Add(reader.ReadInt32());
					}
					break;
			}
		}

		public override void Save(BinaryWriter writer)
		{
			base.Save(writer);
			writer.Write(0);
			writer.Write(zombiesGoal);
			writer.Write((int) secondsGoal);
			writer.Write(completed);
			writer.Write(deathTimes.Count);
			foreach (float time in deathTimes)
			{
				writer.Write((int) time);
			}
		}

		public override string GetDescription()
		{
			string description = Localization.Get(m_Description);
			return string.Format(description, zombiesGoal, secondsGoal);
		}

		public override bool IsCompleted()
		{
			return completed;
		}

		public override void OnEvent(BreakLooseEvent e)
		{
			if (e is ZombieKilledEvent)
			{
				var ze = (ZombieKilledEvent) e;
				deathTimes.Add(ze.time);
				if (deathTimes.Count >= zombiesGoal)
				{
					CheckForCompletion();
				}
			}
		}

		/// <summary>
		/// Example with goal 3 and 5 seconds: kills at 1, 2 and 8 span 7, so 1 is dropped; a kill
		/// at 10 makes [2, 8, 10], span 8, so 2 is dropped; a kill at 11 gives [8, 10, 11], span 3,
		/// and the mission is completed.
		/// </summary>
		public void CheckForCompletion()
		{
			float firstDeath = deathTimes[0];
			float lastDeath = deathTimes[deathTimes.Count - 1];
			if (lastDeath - firstDeath <= secondsGoal)
			{
				completed = true;
			}
			else
			{
				deathTimes.Remove(firstDeath);
			}
		}

		protected override void Reset()
		{
			deathTimes.Clear();
			completed = false;
		}
	}
}
