/*
 * Powerup count restricted to pickups of type magnetic_backpack, relying on MissionPickPowerUps
 * for event filtering and counting.
 */
using System.IO;

namespace Missions
{
	public class MissionPickMagnet : MissionPickPowerUps
	{
		public MissionPickMagnet(BinaryReader reader) : base(reader) {}
		public MissionPickMagnet(int times) : base(times) {}
		protected override string m_Description { get { return GetType().Name; } }

		protected override bool SatisfiesCondition(PowerupPickEvent e)
		{
			return e.GetPowerUpType() == PowerUpType.magnetic_backpack;
		}
	}
}
