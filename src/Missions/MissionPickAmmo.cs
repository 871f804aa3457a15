/*
 * Powerup count restricted to pickups whose type is PowerUpType.double_pistols; any other pickup
 * is ignored.
 */
using System.IO;

namespace Missions
{
	public class MissionPickAmmo : MissionPickPowerUps
	{
		public MissionPickAmmo(BinaryReader reader) : base(reader) {}
		public MissionPickAmmo(int times) : base(times) {}
		protected override string m_Description { get { return GetType().Name; } }

		protected override bool SatisfiesCondition(PowerupPickEvent e)
		{
			return e.GetPowerUpType() == PowerUpType.double_pistols;
		}
	}
}
