/*
 * Obstacle-jump count that also rejects any pair where jetboots were on at takeoff or at landing.
 */
using System.IO;
using Subsystems.Roads;


namespace Missions
{
	public class MissionJumpOverZombiesWithoutJetboots : MissionJumpOverLaneEntities
	{
		public MissionJumpOverZombiesWithoutJetboots(BinaryReader reader) : base(reader) {}
		public MissionJumpOverZombiesWithoutJetboots(int times) : base(times) {}
		protected override string m_Description { get { return GetType().Name; } }

		protected override bool SatisfiesCondition(PlayerJumpEvent jumpEvent, PlayerOnSurfaceLandEvent landEvent)
		{
			// Both ends are checked, so a jump voids whether the boots were on when leaving the
			// ground or when landing.
			var jumpedWithoutJetboots = !jumpEvent.WithJetboots() && !landEvent.WithJetboots();
			return base.SatisfiesCondition(jumpEvent, landEvent) && jumpedWithoutJetboots;
		}
	}
}
