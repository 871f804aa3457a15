/*
 * Counts fury attacks that begin for the zombie reason, using the shared counter in
 * MissionThatCountsEvents toward the goal given at construction.
 */
using System.IO;


namespace Missions
{
	public class MissionActivateRageAttackKillingZombies : MissionThatCountsEvents
	{
		public MissionActivateRageAttackKillingZombies(BinaryReader reader) : base(reader) {}
		public MissionActivateRageAttackKillingZombies(int times) : base(times) {}
		/// <summary>
		/// A goal of exactly one selects the singular key; any other goal selects the plural key.
		/// </summary>
		protected override string m_Description { get { return JustOneTime() ? "MissionActivateRageAttackKillingZombies1" : "MissionActivateRageAttackKillingZombiesN"; } }

		public override void OnEvent(BreakLooseEvent e)
		{
			if (e is FuryAttackBeginEvent)
			{
				var furyEvent = (FuryAttackBeginEvent) e;

				if (furyEvent.GetReason() == FuryAttackReason.ZOMBIE)
				{
					IncreaseEventCounter();
				}
			}
		}
	}
}
