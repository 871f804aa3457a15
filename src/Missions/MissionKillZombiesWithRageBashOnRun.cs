/*
 * Rage-bash kill count flagged ValidForSingleRun, so the saved count is zero and a loaded count is
 * reset.
 */
using System.IO;
using Core;
using Subsystems.Roads;


namespace Missions
{
	public class MissionKillZombiesWithRageBashOnRun : MissionKillZombiesWithRageBash
	{
		public MissionKillZombiesWithRageBashOnRun(BinaryReader reader) : base(reader) {}
		public MissionKillZombiesWithRageBashOnRun(int zombies) : base(zombies)
		{
			this.ValidForSingleRun = true;
		}
		protected override string m_Description { get { return GetType().Name; } }
	}
}
