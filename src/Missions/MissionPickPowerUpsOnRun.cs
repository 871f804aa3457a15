/*
 * Any-pickup count flagged ValidForSingleRun, so its counter is saved as zero and reset on load.
 */
using System.IO;


namespace Missions
{
	public class MissionPickPowerUpsOnRun : MissionPickPowerUps
	{
		public MissionPickPowerUpsOnRun(BinaryReader reader) : base(reader) {}
		public MissionPickPowerUpsOnRun(int times) : base(times)
		{
			this.ValidForSingleRun = true;
		}
		protected override string m_Description { get { return GetType().Name; } }
	}
}
