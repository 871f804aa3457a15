/*
 * Counts rolls under obstacles by pairing a roll-begin event with the roll-end that follows it. A
 * begin is held only if Road finds an obstacle in front that CanPassRolling. The end counts the
 * roll unless the player is injured, and a collision or a roll end drops the held begin.
 */
using System.IO;
using Subsystems.Roads;
using UnityEngine;


namespace Missions
{
	public class MissionRollUnderObstacles : MissionThatCountsEvents
	{
		private PlayerRollBeginEvent beginEvent;
		private PlayerRollEndEvent endEvent;
		private RoadObstacle roadObstacle;

		public MissionRollUnderObstacles(int times)
			: base(times)
		{
		}
		public MissionRollUnderObstacles(BinaryReader reader) : base(reader) {}

		protected override string m_Description { get { return GetType().Name; } }

		public override void OnEvent(BreakLooseEvent e)
		{
			if (e is PlayerRollBeginEvent)
			{
				this.beginEvent = (PlayerRollBeginEvent) e;
				roadObstacle = Road.GetObstacleInFront(beginEvent.GetTrack(), beginEvent.GetZ(), 4.9f);
				if (roadObstacle == null || !roadObstacle.CanPassRolling())
				{
					beginEvent = null;
				}
			}
			else if (e is PlayerRollEndEvent)
			{
				this.endEvent = (PlayerRollEndEvent) e;
				CheckIfPlayerRolledUnderObstacles();
				beginEvent = null;
			}
			else if (e is PlayerCollisionEvent)
			{
				beginEvent = null;
			}
		}

		private void CheckIfPlayerRolledUnderObstacles()
		{
			// An end with no held begin, or with an injured player, adds nothing; OnEvent clears
			// the begin afterwards either way.
			if (beginEvent != null && !endEvent.PlayerIsInjured())
			{
				IncreaseEventCounter();
			}
		}

		public override void PrepareForNextRun()
		{
			base.PrepareForNextRun();
			beginEvent = null;
			endEvent = null;
		}
	}
}
