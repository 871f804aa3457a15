/*
 * Instant-rage pickup count flagged ValidForSingleRun, so its counter is saved as zero and zeroed
 * on load.
 */
using System.IO;

namespace Missions
{
	public class MissionPickInstantRageOnRun : MissionPickinstantRage
	{
		public MissionPickInstantRageOnRun(BinaryReader reader) : base(reader) {}
		public MissionPickInstantRageOnRun(int times) : base(times)
		{
			this.ValidForSingleRun = true;
		}
		protected override string m_Description { get { return GetType().Name; } }
	}
}
