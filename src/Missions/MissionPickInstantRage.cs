/*
 * Powerup count restricted to pickups of type instant_rage, using the inherited PowerupPickEvent
 * filter and counter.
 */
using System.IO;

namespace Missions
{
	public class MissionPickinstantRage : MissionPickPowerUps
	{
		public MissionPickinstantRage(BinaryReader reader) : base(reader) {}
		public MissionPickinstantRage(int times) : base(times) {}
		protected override string m_Description { get { return GetType().Name; } }

		protected override bool SatisfiesCondition(PowerupPickEvent e)
		{
			return e.GetPowerUpType() == PowerUpType.instant_rage;
		}
	}
}
