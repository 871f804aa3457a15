/*
 * Near-miss count flagged ValidForSingleRun, so its counter is saved as zero and reset on load.
 */
using System.IO;


namespace Missions
{
	public class MissionNearMissZombiesOnRun : MissionNearMissZombies
	{
		public MissionNearMissZombiesOnRun(BinaryReader reader) : base(reader) {}
		public MissionNearMissZombiesOnRun(int times) : base(times)
		{
			this.ValidForSingleRun = true;
		}

		protected override string m_Description
		{
			get { return GetType().Name; }
		}
	}
}
