/*
 * Kill count that needs both the player's fury attack state when the event arrives and a BUMP or
 * ATTACK death; a kill that lacks either is not counted.
 */
using System.IO;
using Core;
using Subsystems.Roads;


namespace Missions
{
	public class MissionKillZombiesWithRageBash : MissionKillZombies
	{
		public MissionKillZombiesWithRageBash(BinaryReader reader) : base(reader) {}
		public MissionKillZombiesWithRageBash(int zombies) : base(zombies) {}
		protected override string m_Description { get { return GetType().Name; } }

		protected override bool SatisfiesCondition(ZombieKilledEvent e)
		{
			var player = Game.GetGame().player;
			return player.WithFuryAttack() && (e.GetDeathType() == ZombieDeathType.BUMP || e.GetDeathType() == ZombieDeathType.ATTACK);
		}
	}
}
