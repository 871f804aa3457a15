/*
 * Jetboot-free jump count flagged ValidForSingleRun, so its counter is saved as zero and zeroed on
 * load.
 */
using System.IO;


namespace Missions
{
	public class MissionJumpOverZombiesWithoutJetbootsOnRun : MissionJumpOverZombiesWithoutJetboots
	{
		public MissionJumpOverZombiesWithoutJetbootsOnRun(BinaryReader reader) : base(reader) {}
		public MissionJumpOverZombiesWithoutJetbootsOnRun(int times) : base(times)
		{
			this.ValidForSingleRun = true;
		}
		protected override string m_Description { get { return GetType().Name; } }
	}
}
