/*
 * Flags the double_pistols pickup count ValidForSingleRun, so its counter is saved as zero and
 * reset on load.
 */
using System.IO;

namespace Missions
{
	public class MissionPickAmmoOnRun : MissionPickAmmo
	{
		public MissionPickAmmoOnRun(BinaryReader reader) : base(reader) {}
		public MissionPickAmmoOnRun(int times) : base(times)
		{
			this.ValidForSingleRun = true;
		}
		protected override string m_Description { get { return GetType().Name; } }
	}
}
