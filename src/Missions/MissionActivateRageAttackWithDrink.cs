/*
 * Counts fury attacks that begin for the drink reason; any other event or reason is ignored, and
 * the count feeds the inherited goal check.
 */
using System.IO;


namespace Missions
{
	public class MissionActivateRageAttackWithDrink : MissionThatCountsEvents
	{
		public MissionActivateRageAttackWithDrink(BinaryReader reader) : base(reader) {}
		public MissionActivateRageAttackWithDrink(int times) : base(times) {}
		protected override string m_Description { get { return GetType().Name; } }

		public override void OnEvent(BreakLooseEvent e)
		{
			if (e is FuryAttackBeginEvent)
			{
				var furyEvent = (FuryAttackBeginEvent) e;

				if (furyEvent.GetReason() == FuryAttackReason.DRINK)
				{
					IncreaseEventCounter();
				}
			}
		}
	}
}
