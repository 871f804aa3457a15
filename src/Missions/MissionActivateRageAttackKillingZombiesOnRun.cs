/*
 * Flags the zombie fury-attack count ValidForSingleRun, so the inherited save writes its counter
 * as zero and load resets it.
 */
using System.IO;


namespace Missions
{
	public class MissionActivateRageAttackKillingZombiesOnRun : MissionActivateRageAttackKillingZombies
	{
		public MissionActivateRageAttackKillingZombiesOnRun(BinaryReader reader) : base(reader) {}
		public MissionActivateRageAttackKillingZombiesOnRun(int times) : base(times)
		{
			this.ValidForSingleRun = true;
		}
		/// <summary>
		/// Replaces the parent's one-or-many key choice with the class name.
		/// </summary>
		protected override string m_Description { get { return GetType().Name; } }
	}
}
