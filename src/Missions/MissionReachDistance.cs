/*
 * A single-run mission that latches as completed the first time the run's total distance reaches
 * the goal. The flag stays set until Reset clears it, and it is saved together with the goal.
 */
using System.IO;

namespace Missions
{
    public class MissionReachDistance : Mission
    {
        private float distanceGoal;
        private bool completed;

        public MissionReachDistance(float distance)
        {
            this.distanceGoal = distance;
            this.ValidForSingleRun = true;
        }

        public MissionReachDistance(BinaryReader reader)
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
                return string.Empty;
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
                    this.distanceGoal = reader.ReadInt32();
                    this.completed = reader.ReadBoolean();
                break;
            }
        }

        public override void Save(BinaryWriter writer) 
        {
            // Base
            base.Save(writer);

            writer.Write(0);
            writer.Write((int) this.distanceGoal);
            writer.Write(this.completed);
        }

        public override string GetDescription()
        {
            string descr = Localization.Get(m_Description);
            // Only the goal is shown; no remaining-distance part is added.
            return string.Format(descr, this.distanceGoal);
        }

        public override bool IsCompleted()
        {
            return this.completed;
        }

        public override void OnEvent(BreakLooseEvent e)
        {
            if (e is DistanceTravelledEvent)
            {
                float totalDistance = ((DistanceTravelledEvent) e).GetTotalDistanceInRun();
                // Compares the run's running total, not a per-event delta: with a goal of 1000, a
                // total of 1000.4 sets the flag, and later events cannot unset it.
                if (totalDistance >= this.distanceGoal)
                {
                    this.completed = true;
                }
            }
        }

        protected override void Reset()
        {
            this.completed = false;
        }
    }
}
