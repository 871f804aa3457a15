/*
 * Kill count that ignores the kill event's contents and instead checks whether the game's player
 * is jumping with jetboots when the event arrives.
 */
using System.IO;
using Core;
using Subsystems.Roads;


namespace Missions
{
	public class MissionKillZombiesWithJetboots : MissionKillZombies
	{
		public MissionKillZombiesWithJetboots(BinaryReader reader) : base(reader) {}
		public MissionKillZombiesWithJetboots(int zombies) : base(zombies) {}
		protected override string m_Description { get { return GetType().Name; } }

		protected override bool SatisfiesCondition(ZombieKilledEvent e)
		{
			return Game.GetGame().player.IsJumpingWithJetboots();
		}
	}
}
