/*
 * Counts jumps over a road obstacle by pairing a jump event with the landing that follows it. A
 * jump is held only when Road finds an obstacle in front of it. The landing tests the pair through
 * the overridable SatisfiesCondition, and a landing or a collision drops the held jump.
 */
using System;
using System.IO;
using Subsystems.Roads;


namespace Missions
{
	public abstract class MissionJumpOverLaneEntities : MissionThatCountsEvents
	{
		private PlayerJumpEvent jumpEvent;
		private PlayerOnSurfaceLandEvent landEvent;
		private RoadObstacle roadObstacle;

		public MissionJumpOverLaneEntities(int times) : base(times) {}
		public MissionJumpOverLaneEntities(BinaryReader reader) : base(reader) {}

		public override void OnEvent(BreakLooseEvent e)
		{
			if (e is PlayerJumpEvent)
			{
				this.jumpEvent = (PlayerJumpEvent) e;
				roadObstacle = Road.GetObstacleInFront(jumpEvent.GetTrack(), jumpEvent.GetZ(), 5f);
				if (roadObstacle == null) jumpEvent = null;
			}
			else if (e is PlayerOnSurfaceLandEvent)
			{
				this.landEvent = (PlayerOnSurfaceLandEvent) e;
				CheckIfPlayerJumpedOverRoadObstacles();
				
				jumpEvent = null;
			}
			else if (e is PlayerCollisionEvent)
			{
				jumpEvent = null;
			}
		}
		
		private void CheckIfPlayerJumpedOverRoadObstacles()
		{
			if (jumpEvent != null && SatisfiesCondition(jumpEvent, landEvent))
			{
				IncreaseEventCounter();
			}
		}

		/// <summary>
		/// Requires the same track at both ends, landing Y within 0.1 of takeoff Y, and obstacle Y
		/// more than 0.1 from takeoff Y; e.g. takeoff 0 and landing 0.05 pass the second test.
		/// </summary>
		protected virtual bool SatisfiesCondition(PlayerJumpEvent jumpEvent, PlayerOnSurfaceLandEvent landEvent)
		{
			return jumpEvent.GetTrack() == landEvent.GetTrack()
				&& Math.Abs(jumpEvent.GetY() - landEvent.GetPosition().y) < 0.1f
				&& Math.Abs(roadObstacle.GetY(0f) - jumpEvent.GetY()) > 0.1f;
		}

		public override void PrepareForNextRun()
		{
			base.PrepareForNextRun();
			jumpEvent = null;
			landEvent = null;
		}
	}
}
