/*
 * Adds the amount of every CoinSpentEvent to a spent total and completes once the total reaches
 * the goal. PrepareForNextRun clears only the runInputBegin flag after its base call, while Reset
 * clears both the flag and the total. Save and Load handle the flag, the total and the goal in
 * that order, after the base data and a version marker.
 */
using System;
using System.IO;

namespace Missions
{
    public class MissionSpendCoins : Mission
    {
        private bool runInputBegin;
        private int spent;
        private int goal;

        public MissionSpendCoins(int goal)
        {
            this.goal = goal;
            this.spent = 0;
            this.runInputBegin = false;
        }

        public MissionSpendCoins(BinaryReader reader)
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
                return "MissionSpendCoinsRemaining";
            }
        }
    
        public override void Load(BinaryReader reader) 
        {
            // Base
            base.Load(reader);

            // Current version
            int version = reader.ReadInt32();
            switch(version)
            {
                case 0:
                    // Own
                    this.runInputBegin = reader.ReadBoolean();
                    this.spent = reader.ReadInt32();
                    this.goal = reader.ReadInt32();
                break;
            }
        }

        public override void Save(BinaryWriter writer) 
        {
            // Base
            base.Save(writer);

            writer.Write(0);
            writer.Write(this.runInputBegin);
            writer.Write(this.spent);
            writer.Write(this.goal);
        }

        public override string GetDescription()
        {
            string descr = Localization.Get(m_Description);
            string remaining = Localization.Get(m_Remaining);
            if (this.spent > 0 && !IsCompleted())
            {
                // The remaining part appears only after some spending and before completion.
                return string.Format(descr, this.goal) + string.Format(remaining, GetRemainingCoins());
            }
            else
            {
                return string.Format(descr, this.goal);
            }
        }

        public override bool IsCompleted()
        {
            return this.spent >= this.goal;
        }

        public override void PrepareForNextRun()
        {
            // The base step runs first, then the flag is cleared.
            base.PrepareForNextRun();
            this.runInputBegin = false;
        }

        protected override void Reset()
        {
            this.runInputBegin = false;
            this.spent = 0; 
        }

        public override void OnEvent(BreakLooseEvent e)
        {
            if (e is CoinSpentEvent)
            {
                CoinSpentEvent coinEvent = (CoinSpentEvent) e;
                // No condition is checked, so every spending event counts in full.
                this.spent += coinEvent.GetAmount();
            }
        }

        public int GetRemainingCoins()
        {
            // Clamped at zero: a goal of 100 with 130 spent gives 0, not -30.
            return Math.Max(0, this.goal - this.spent);
        }
    }
}
