/*
 * Coin-collecting missions add the amount of every CoinPickEvent to a running count while
 * SatisfiesCondition holds for the current player, and complete once the count reaches the goal.
 * Subclasses narrow the condition to jetboots jumps or an active magnet, or set ValidForSingleRun,
 * which stops the count from surviving a save: Save writes 0 in its place and Load discards it.
 * Load and Save both handle the base part first, then a version number, then this class's fields,
 * and the two orders must stay in step.
 */
using System.IO;

namespace Missions
{
    public class MissionCollectCoins : Mission
    {
        protected int coinsPicked;
        private int coinsGoal;

        public MissionCollectCoins(int coins)
        {
            this.coinsPicked = 0;
            this.coinsGoal = coins;
        }

        /// <summary>
        /// Load is virtual and fills every field from the stream, so the reader must be positioned
        /// at data written by Save.
        /// </summary>
        public MissionCollectCoins(BinaryReader reader)
        {
            Load(reader);
        }

        protected override string m_Description
        {
            get
            {
                // Uses the runtime class name as the localization key, so each subclass gets its
                // own text, such as "MissionCollectCoinsWithMagnet".
                return GetType().Name;
            }
        }

        protected override string m_Remaining
        {
            get
            {
                return "MissionCollectCoinsRemaining";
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
                    this.coinsPicked = reader.ReadInt32();
                    // This check runs after base.Load, so the flag's value at this point decides
                    // whether the stored count is dropped.
                    if (ValidForSingleRun)
                    {
                        this.coinsPicked = 0;
                    }
                    this.coinsGoal = reader.ReadInt32();
                break;
            }
        }

        public override void Save(BinaryWriter writer) 
        {
            // Base
            base.Save(writer);

            writer.Write(0);
            // A version marker of 0 comes before the fields; a single-run mission stores 0 coins,
            // so a reload starts the count fresh.
            writer.Write(ValidForSingleRun ? 0 : this.coinsPicked);
            writer.Write(this.coinsGoal);
        }

        public override string GetDescription()
        {
            string descr = Localization.Get(m_Description);
            string remaining = Localization.Get(m_Remaining);
            if (this.coinsPicked > 0 && !IsCompleted())
            {
                // The remaining part appears only after some progress and before completion; a
                // goal of 500 with 120 picked shows 380 remaining.
                return string.Format(descr, this.coinsGoal) + string.Format(remaining, this.coinsGoal - this.coinsPicked);
            }
            else
            {
                return string.Format(descr, this.coinsGoal);
            }
        }

        public override bool IsCompleted()
        {
            return this.coinsPicked >= this.coinsGoal;
        }

        public override void OnEvent(BreakLooseEvent e)
        {
            // The condition is checked against the player's state at the moment of each pickup,
            // not over the whole run.
            if ((e is CoinPickEvent) && SatisfiesCondition(Game.GetGame().player))
            {
                CoinPickEvent coinEvent = (CoinPickEvent) e;
                this.coinsPicked += coinEvent.GetAmount();
            }
        }

        protected virtual bool SatisfiesCondition(Core.BreakLoosePlayer player)
        {
            return true;
        }

        protected override void Reset()
        {
            this.coinsPicked = 0;
        }    
    }

    public class MissionCollectCoinsOnRun : MissionCollectCoins
    {
        public MissionCollectCoinsOnRun(BinaryReader reader) :
        base(reader)
        {
        }

        public MissionCollectCoinsOnRun(int coins) :
        base(coins)
        {
            // Only this count-based constructor sets the flag; the stream constructor does not set
            // it itself.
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

    public class MissionCollectCoinsWithJetboots : MissionCollectCoins
    {
        public MissionCollectCoinsWithJetboots(BinaryReader reader) :
        base(reader)
        {
        }

        public MissionCollectCoinsWithJetboots(int coins) :
        base(coins)
        {
        }

        protected override string m_Description
        {
            get
            {
                return GetType().Name;
            }
        }

        protected override bool SatisfiesCondition(Core.BreakLoosePlayer player)
        {
            return player.IsJumpingWithJetboots();
        }
    }

    public class MissionCollectCoinsWithMagnet : MissionCollectCoins
    {
        public MissionCollectCoinsWithMagnet(BinaryReader reader) :
        base(reader)
        {
        }

        public MissionCollectCoinsWithMagnet(int coins) :
        base(coins)
        {
        }

        protected override string m_Description
        {
            get
            {
                return GetType().Name;
            }
        }

        protected override bool SatisfiesCondition(Core.BreakLoosePlayer player)
        {
            return player.WithMagnetic();
        }
    }

    public class MissionCollectCoinsWithMagnetOnRun : MissionCollectCoinsWithMagnet
    {
        public MissionCollectCoinsWithMagnetOnRun(BinaryReader reader) :
        base(reader)
        {
        }

        public MissionCollectCoinsWithMagnetOnRun(int coins) :
        base(coins)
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
