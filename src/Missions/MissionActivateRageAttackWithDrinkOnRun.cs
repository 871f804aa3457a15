/*
 * Drink fury count flagged ValidForSingleRun, so MissionThatCountsEvents saves its counter as zero
 * and zeroes it on load.
 */
using System.IO;


namespace Missions
{
	public class MissionActivateRageAttackWithDrinkOnRun : MissionActivateRageAttackWithDrink
	{
		public MissionActivateRageAttackWithDrinkOnRun(BinaryReader reader) : base(reader) {}
		public MissionActivateRageAttackWithDrinkOnRun(int times) : base(times)
		{
			this.ValidForSingleRun = true;
		}
		protected override string m_Description { get { return GetType().Name; } }
	}
}
