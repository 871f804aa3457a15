/*
 * Kill count restricted to zombies whose death type is ATTACK; the counting and saving come from
 * MissionKillZombies.
 */
using System.IO;


namespace Missions
{
	public class MissionKillZombiesWithAttack : MissionKillZombies
	{
		public MissionKillZombiesWithAttack(BinaryReader reader) : base(reader) {}
		public MissionKillZombiesWithAttack(int zombies) : base(zombies) {}
		protected override string m_Description { get { return GetType().Name; } }

		protected override bool SatisfiesCondition(ZombieKilledEvent e)
		{
			return e.GetDeathType() == ZombieDeathType.ATTACK;
		}
	}
}
