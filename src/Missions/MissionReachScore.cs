/*
 * Missions that complete once a score goal is reached. Each ScoreReachedEvent overwrites the score
 * rather than adding to it, and IsCompleted compares that score with the goal. Save and Load store
 * both values as whole numbers after a version number. The OnRun subclass sets ValidForSingleRun,
 * which makes Save write a score of 0 and Load zero the score it reads.
 */
using System;
using System.IO;

namespace Missions
{
    public class MissionReachScore : Mission
    {
        protected float score;
        private float scoreGoal;

        public MissionReachScore(float _score)
        {
            score = 0f;
            scoreGoal = _score;
        }

        public MissionReachScore(BinaryReader reader)
        {
            Load(reader);
        }

        protected override string m_Description
        {
            // The runtime type name is the localization key, so each subclass resolves to its own
            // key.
            get { return GetType().Name; }
        }

        protected override string m_Remaining
        {
            get { return "MissionReachScoreRemaining"; }
        }

        public override void Load(BinaryReader reader)
        {
            base.Load(reader);
            int version = reader.ReadInt32();
            // Any version other than 0 leaves score and scoreGoal unread. The read order must
            // match Save: base data, version, score, goal.
            if (version == 0)
            {
                score = reader.ReadInt32();
                if (ValidForSingleRun)
                {
                    score = 0f;
                }
                scoreGoal = reader.ReadInt32();
            }
        }

        public override void Save(BinaryWriter writer)
        {
            base.Save(writer);
            writer.Write(0);
            // Fractions are truncated: a score of 1234.7 is stored as 1234.
            writer.Write(ValidForSingleRun ? 0 : (int)score);
            writer.Write((int)scoreGoal);
        }

        public override string GetDescription()
        {
            string description = Localization.Get(m_Description);
            string remaining = Localization.Get(m_Remaining);
            string text = String.Format(description, scoreGoal);
            // The remaining amount is appended only when some score exists and the goal is not yet
            // met.
            if (score > 0f && !IsCompleted())
            {
                return text + String.Format(remaining, GetRemainingDistance());
            }
            return text;
        }

        public override bool IsCompleted()
        {
            return score >= scoreGoal;
        }

        protected int GetRemainingDistance()
        {
            // Example: goal 5000 and score 1234.7 give 5000 - 1234 = 3766.
            return (int)(scoreGoal - Math.Floor(score));
        }

        public override void OnEvent(BreakLooseEvent e)
        {
            if (e is ScoreReachedEvent)
            {
                score = ((ScoreReachedEvent)e).GetScoreRun();
            }
        }

        protected virtual bool SatisfiesCondition(ScoreReachedEvent e)
        {
            return true;
        }

        protected override void Reset()
        {
            score = 0f;
        }
    }

    public class MissionReachScoreOnRun : MissionReachScore
    {
        public MissionReachScoreOnRun(BinaryReader reader)
            : base(reader)
        {
        }

        public MissionReachScoreOnRun(int score)
            : base(score)
        {
            ValidForSingleRun = true;
        }

        protected override string m_Description
        {
            get { return GetType().Name; }
        }
    }
}
