/*
 * Obstacle-jump count flagged ValidForSingleRun, so the inherited save writes its counter as zero
 * and load resets it.
 */
using System.IO;


namespace Missions
{
	public class MissionJumpOverObstaclesOnRun : MissionJumpOverObstacles
	{
		public MissionJumpOverObstaclesOnRun(BinaryReader reader) : base(reader) {}
		public MissionJumpOverObstaclesOnRun(int times) : base(times)
		{
			this.ValidForSingleRun = true;
		}
		protected override string m_Description { get { return GetType().Name; } }
	}
}
