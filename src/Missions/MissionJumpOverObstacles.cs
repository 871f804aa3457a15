/*
 * Plain obstacle-jump count: it inherits the jump and landing pairing unchanged and only supplies
 * its class name as description key.
 */
using System.IO;
using Subsystems.Roads;


namespace Missions
{
	public class MissionJumpOverObstacles : MissionJumpOverLaneEntities
	{
		public MissionJumpOverObstacles(BinaryReader reader) : base(reader) {}
		public MissionJumpOverObstacles(int times) : base(times) {}
		protected override string m_Description { get { return GetType().Name; } }
	}
}
