/*
 * Kill count restricted to zombies whose death type is SHOT, with counting and persistence
 * inherited from MissionKillZombies.
 */
using System.IO;


namespace Missions
{
	public class MissionKillZombiesWithShot : MissionKillZombies
	{
		public MissionKillZombiesWithShot(BinaryReader reader) : base(reader) {}
		public MissionKillZombiesWithShot(int zombies) : base(zombies) {}
		protected override string m_Description { get { return GetType().Name; } }

		protected override bool SatisfiesCondition(ZombieKilledEvent e)
		{
			return e.GetDeathType() == ZombieDeathType.SHOT;
		}
	}
}
