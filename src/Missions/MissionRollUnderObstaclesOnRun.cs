/*
 * Roll-under count flagged ValidForSingleRun, so its counter is saved as zero and reset on load.
 */
using System.IO;


namespace Missions
{
	public class MissionRollUnderObstaclesOnRun : MissionRollUnderObstacles
	{
		public MissionRollUnderObstaclesOnRun(BinaryReader reader) : base(reader) {}
		public MissionRollUnderObstaclesOnRun(int times) : base(times)
		{
			this.ValidForSingleRun = true;
		}
		protected override string m_Description { get { return GetType().Name; } }
	}
}
