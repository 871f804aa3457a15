/*
 * Jetboot kill count flagged ValidForSingleRun, so MissionKillZombies writes its count as zero and
 * zeroes it on load.
 */
using System.IO;
using Core;
using Subsystems.Roads;


namespace Missions
{
	public class MissionKillZombiesWithJetbootsOnRun : MissionKillZombiesWithJetboots
	{
		public MissionKillZombiesWithJetbootsOnRun(BinaryReader reader) : base(reader) {}
		public MissionKillZombiesWithJetbootsOnRun(int zombies) : base(zombies)
		{
			this.ValidForSingleRun = true;
		}
		protected override string m_Description { get { return GetType().Name; } }
	}
}
