/*
 * Combo missions use the event counter of MissionThatCountsEvents to count each PlayerComboEvent
 * whose combo title matches the mission's own. The OnRun variant marks itself as valid for a
 * single run. Load and Save add a versioned block holding the combo after the base data.
 */
using System.IO;

namespace Missions
{
    /// <summary>
    /// Mission for killing at once a certain number of zombies
    /// </summary>
    public class MissionCombos : MissionThatCountsEvents
    {
        /// <summary>
        /// Only this combo kind counts; every other combo title is ignored.
        /// </summary>
        protected ZombieKillerTitle m_Combo;

        public MissionCombos(int times, ZombieKillerTitle zkt) :
        base(times)
        {
            this.m_Combo = zkt;
        }

		public MissionCombos(BinaryReader reader) 
		{
			Load(reader);
		}

        protected override string m_Description
        {
            get
            {
                return GetType().Name;
            }
        }

        protected override string m_Remaining
        {
            get
            {
                return "MissionCombosRemaining";
            }
        }

        public override void Load(BinaryReader reader) 
        {
            // Base
            base.Load(reader);

            // Here version is the base's stored version. Data at base version 0 carries no combo
            // block, so such missions fall back to DoubleKill.
            if (version == 0)
            {
                this.m_Combo = ZombieKillerTitle.DoubleKill;
            }
            else
            {
                // Current version
                int ownVersion = reader.ReadInt32();
                switch(ownVersion)
                {
                    case 0:
                        // Own
                        this.m_Combo = (ZombieKillerTitle) reader.ReadInt32();
                    break;
                }
            }
        }

        public override void Save(BinaryWriter writer) 
        {
            // Base
            base.Save(writer);

            // The own block is always written as version 0, followed by the combo's integer value.
            writer.Write(0);
            writer.Write((int) this.m_Combo);
        }

        public override void OnEvent(BreakLooseEvent e)
        {
            // Matching is exact, so a larger combo does not count toward a smaller one.
            if ((e is PlayerComboEvent) && ((PlayerComboEvent) e).m_Combo == this.m_Combo)
            {
                IncreaseEventCounter();
            }
        }

        public override string GetDescription()
        {
            string descr = Localization.Get(m_Description);
            string remaining = Localization.Get(m_Remaining);
            if (GetEventCounter() > 0 && !IsCompleted())
            {
                // The goal fills {0}, and the localized combo name fills {1}, looked up under
                // "Combo" plus the enum name, such as "ComboDoubleKill". The remaining text gets
                // the goal minus the count.
                return string.Format(descr, GetEventGoal(), Localization.Get("Combo" + m_Combo.ToString())) + string.Format(remaining, GetEventGoal() - GetEventCounter());
            }
            else
            {
                return string.Format(descr, GetEventGoal(), Localization.Get("Combo" + m_Combo.ToString()));
            }
        }
    }

    /// <summary>
    /// Mission for killing at once a certain number of zombies in a single run
    /// </summary> 
    public class MissionCombosOnRun : MissionCombos
    {
        public MissionCombosOnRun(BinaryReader reader) :
        base(reader)
        {
        }

        public MissionCombosOnRun(int times, ZombieKillerTitle zkt) :
        base(times, zkt)
        {
            this.ValidForSingleRun = true;
        }

        protected override string m_Description
        {
            get
            {
                return GetType().Name;
            }
        }
    }
}
