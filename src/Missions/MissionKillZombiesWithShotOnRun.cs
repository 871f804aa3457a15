/*
 * Shot-kill count flagged ValidForSingleRun, so MissionKillZombies saves its count as zero and
 * clears it on load.
 */
using System.IO;


namespace Missions
{
	public class MissionKillZombiesWithShotOnRun : MissionKillZombiesWithShot
	{
		public MissionKillZombiesWithShotOnRun(BinaryReader reader) : base(reader) {}
		public MissionKillZombiesWithShotOnRun(int zombies) : base(zombies)
		{
			this.ValidForSingleRun = true;
		}
		protected override string m_Description { get { return GetType().Name; } }
	}
}
