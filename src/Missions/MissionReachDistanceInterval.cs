/*
 * A single-run mission that completes only when the run has ended with its total distance inside
 * an inclusive range. Each DistanceTravelledEvent overwrites the stored distance with the run
 * total, a RunEndEvent sets the end flag, and IsCompleted needs both. Reset clears the distance
 * and the flag.
 */
using System.IO;

namespace Missions
{
    public class MissionReachDistanceInterval : Mission
    {
        private float distanceLowerBound;
        private float distanceUpperBound;
        private float distance;
        /// <summary>
        /// Until this is set, IsCompleted returns false whatever the distance.
        /// </summary>
        private bool runEnd;

        public MissionReachDistanceInterval(float distanceLowerBound, float distanceUpperBound)
        {
            this.distanceLowerBound = distanceLowerBound;
            this.distanceUpperBound = distanceUpperBound;
            this.runEnd = false;
            this.ValidForSingleRun = true;
        }

        public MissionReachDistanceInterval(BinaryReader reader)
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
                    this.distanceLowerBound = reader.ReadInt32();
                    this.distanceUpperBound = reader.ReadInt32();
                    // All three distances are stored as ints, so fractions are lost: a distance of
                    // 499.7 reloads as 499.
                    this.distance = reader.ReadInt32();
                    this.runEnd = reader.ReadBoolean();
                break;
            }
        }

        public override void Save(BinaryWriter writer) 
        {
            // Base
            base.Save(writer);

            writer.Write(0);
            writer.Write((int) this.distanceLowerBound);
            writer.Write((int) this.distanceUpperBound);
            writer.Write((int) this.distance);
            writer.Write(this.runEnd);
        }

        public override string GetDescription()
        {
            string descr = Localization.Get(m_Description);
            // The lower bound fills {0} and the upper bound fills {1}.
            return string.Format(descr, this.distanceLowerBound, this.distanceUpperBound);
        }

        public override bool IsCompleted()
        {
            // Example with bounds 300 and 500: a run ending at 450 completes, one ending at 520
            // does not, and both ends of the range count as inside.
            return this.runEnd && IsBetweenBounds();
        }

        private bool IsBetweenBounds()
        {
            return this.distanceLowerBound <= this.distance && this.distance <= this.distanceUpperBound;
        }

        public override void OnEvent(BreakLooseEvent e)
        {
            if (e is DistanceTravelledEvent)
            {
                // The value is overwritten rather than added, because the event carries the run's
                // running total.
                this.distance = ((DistanceTravelledEvent) e).GetTotalDistanceInRun();
            }
            else if (e is RunEndEvent)
            {
                this.runEnd = true;
            }
        }

        protected override void Reset()
        {
            this.distance = 0;
            this.runEnd = false;
        }
    }
}
