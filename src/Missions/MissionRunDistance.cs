/*
 * Distance missions add each DistanceTravelledEvent's delta to a counter while SatisfiesCondition
 * holds, and complete once the counter reaches the goal. Subclasses either narrow the condition to
 * the player's live state (injured, or jumping with jetboots) or zero the counter on certain
 * events (picking a coin, shooting or killing a zombie). Zeroing means the whole goal must be
 * covered in one unbroken stretch. Progress and goal are saved as ints after the base data and a
 * version marker.
 */
using System;
using System.IO;

namespace Missions
{
    public class MissionRunDistance : Mission
    {
        /// <summary>
        /// Protected so that subclasses can zero it on their own events.
        /// </summary>
        protected float distance;
        private float distanceGoal;

        /// <summary>
        /// Chains to the distance constructor, then assigns the ID.
        /// </summary>
        public MissionRunDistance(int _id, float _distance) :
        this(_distance)
        {
            ID = _id;
        }

        public MissionRunDistance(float _distance)
        {
            this.distance = 0;
            this.distanceGoal = _distance;
        }

        public MissionRunDistance(BinaryReader reader)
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
                return "MissionRunDistanceRemaining";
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
                    this.distance = reader.ReadInt32();
                    // Both values come back as whole numbers, because Save writes them truncated
                    // to int.
                    this.distanceGoal = reader.ReadInt32();
                break;
            }
        }

        public override void Save(BinaryWriter writer) 
        {
            // Base
            base.Save(writer);

            writer.Write(0);
            // The cast truncates, so 250.8 units of progress are saved as 250.
            writer.Write((int) this.distance);
            writer.Write((int) this.distanceGoal);
        }

        public override string GetDescription()
        {
            string descr = Localization.Get(m_Description);
            string remaining = Localization.Get(m_Remaining);

		    string firstPart = string.Format(descr, this.distanceGoal);
            // The remaining part is added only after some progress and before completion; once a
            // subclass zeroes the counter, the part is hidden again.
            if (this.distance > 0 && !IsCompleted())
            {
                string secondPart = string.Format(remaining, GetRemainingDistance());
                return firstPart + secondPart;
            }
            return firstPart;
        }

        public override bool IsCompleted()
        {
            return this.distance >= this.distanceGoal;
        }

        protected int GetRemainingDistance()
        {
            // Floors the travelled distance before subtracting: a goal of 1000 with 250.8
            // travelled gives 750.
            return (int) (this.distanceGoal - Math.Floor(this.distance));
        }

        public override void OnEvent(BreakLooseEvent e)
        {
            if (e is DistanceTravelledEvent)
            {
                DistanceTravelledEvent distanceEvent = (DistanceTravelledEvent) e;
                // The condition is checked per event, so only deltas that arrive while it holds
                // are counted; the others are dropped, not deferred.
                if (SatisfiesCondition(distanceEvent))
                {
                    // Adds the per-event delta, unlike the reach-distance missions, which read the
                    // run total.
                    this.distance += distanceEvent.GetDeltaDistance();
                }
            }
        }

        protected virtual bool SatisfiesCondition(DistanceTravelledEvent e)
        {
            return true;
        }

        protected override void Reset()
        {
            // Reset clears only the progress; the goal stays.
            this.distance = 0;
        }
    }

    public class MissionRunDistanceInjured : MissionRunDistance
    {
        public MissionRunDistanceInjured(BinaryReader reader) :
        base(reader)
        {
        }

        public MissionRunDistanceInjured(float distance) :
        base(distance)
        {
        }

        protected override string m_Description
        {
            get
            {
                return GetType().Name;
            }
        }

        protected override bool SatisfiesCondition(DistanceTravelledEvent e)
        {
            // Ignores the event and reads the current player's injured state at the time of the
            // delta.
            return Game.GetGame().player.IsInjured();
        }
    }

    public class MissionRunDistanceJumpingWithJetboots : MissionRunDistance
    {
        public MissionRunDistanceJumpingWithJetboots(BinaryReader reader) :
        base(reader)
        {
        }

        public MissionRunDistanceJumpingWithJetboots(float distance) :
        base(distance)
        {
        }

        protected override string m_Description
        {
            get
            {
                return GetType().Name;
            }
        }

        protected override bool SatisfiesCondition(DistanceTravelledEvent e)
        {
            return Game.GetGame().player.IsJumpingWithJetboots();
        }
    }

    public class MissionRunDistanceJumpingWithJetbootsOnRun : MissionRunDistanceJumpingWithJetboots
    {
        public MissionRunDistanceJumpingWithJetbootsOnRun(BinaryReader reader)
        : base(reader)
        {
        }

        public MissionRunDistanceJumpingWithJetbootsOnRun(float distance)
        : base(distance)
        {
            // Adds the single-run flag on top of the jetboots condition.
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

    public class MissionRunDistanceWithoutCoins : MissionRunDistance
    {
        public MissionRunDistanceWithoutCoins(BinaryReader reader) :
        base(reader)
        {
        }

        public MissionRunDistanceWithoutCoins(float distance) :
        base(distance)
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

        public override void OnEvent(BreakLooseEvent e)
        {
            // Example: after 300 units, a coin pick puts the counter back to 0, so the goal must
            // be met between coins.
            base.OnEvent(e);

            if (e is CoinPickEvent)
            {
                this.distance = 0f;
            }
        }
    }

    public class MissionRunDistanceWithoutHarmingZombies : MissionRunDistance
    {
        public MissionRunDistanceWithoutHarmingZombies(BinaryReader reader) :
        base(reader)
        {
        }

        public MissionRunDistanceWithoutHarmingZombies(float distance) :
        base(distance)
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

        public override void OnEvent(BreakLooseEvent e)
        {
            base.OnEvent(e);

            if ((e is PlayerShotZombieEvent) || (e is ZombieKilledEvent))
            {
                // Both a shot and a kill restart the stretch, so hitting a zombie without killing
                // it also resets progress.
                this.distance = 0f;
            }
        }
    }

    public class MissionRunDistanceWithoutKillingOrDying : MissionRunDistance
    {
        public MissionRunDistanceWithoutKillingOrDying(BinaryReader reader) :
        base(reader)
        {
        }

        public MissionRunDistanceWithoutKillingOrDying(float distance) :
        base(distance)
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

        public override void OnEvent(BreakLooseEvent e)
        {
            base.OnEvent(e);

            if (e is ZombieKilledEvent)
            {
                // Only ZombieKilledEvent zeroes the counter here; shots that do not kill leave it
                // unchanged.
                this.distance = 0f;
            }
        }
    }
}
