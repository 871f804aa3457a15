/*
 * Jet_boots pickup count flagged ValidForSingleRun, so its counter is saved as zero and reset on
 * load.
 */
using System.IO;

namespace Missions
{
	public class MissionPickJetbootsOnRun : MissionPickJetboots
	{
		public MissionPickJetbootsOnRun(BinaryReader reader) : base(reader) {}
		public MissionPickJetbootsOnRun(int times) : base(times)
		{
			this.ValidForSingleRun = true;
		}
		protected override string m_Description { get { return GetType().Name; } }
	}
}
