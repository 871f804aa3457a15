/*
 * Counts powerup pickup events. SatisfiesCondition accepts every pickup here, and subclasses
 * override it to count only one powerup type.
 */
using System.IO;


namespace Missions
{
	public class MissionPickPowerUps : MissionThatCountsEvents
	{
		public MissionPickPowerUps(BinaryReader reader) : base(reader) {}
		public MissionPickPowerUps(int times) : base(times) {}
		protected override string m_Description { get { return GetType().Name; } }

		public override void OnEvent(BreakLooseEvent e)
		{
			if (e is PowerupPickEvent)
			{
				var ppe = (PowerupPickEvent) e;

				if (SatisfiesCondition(ppe))
				{
					IncreaseEventCounter();
				}
			}
		}

		/// <summary>
		/// Accepting all pickups by default makes this class a count of any pickup.
		/// </summary>
		protected virtual bool SatisfiesCondition(PowerupPickEvent e)
		{
			return true;
		}
	}
}
