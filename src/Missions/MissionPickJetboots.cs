/*
 * Powerup count restricted to pickups of type jet_boots; everything else about counting comes from
 * MissionPickPowerUps.
 */
using System.IO;

namespace Missions
{
	public class MissionPickJetboots : MissionPickPowerUps
	{
		public MissionPickJetboots(BinaryReader reader) : base(reader) {}
		public MissionPickJetboots(int times) : base(times) {}
		protected override string m_Description { get { return GetType().Name; } }

		protected override bool SatisfiesCondition(PowerupPickEvent e)
		{
			return e.GetPowerUpType() == PowerUpType.jet_boots;
		}
	}
}
