/*
 * Challenge counter with current and maximum attempts. AddCount returns a new instance instead of
 * changing this one.
 */
namespace Program.Scripts.Domains.Quest.QuestBattle.LimitCondition
{
    public class ChallengeLimit
    {
        public ChallengeLimit(uint currentCount, uint maxCount)
        {
            CurrentCount = currentCount;
            MaxCount = maxCount;
        }

        /// <summary> 現在の挑戦回数 </summary>
        public uint CurrentCount
        {
            get;
            private set;
        }

        /// <summary> 制限回数 </summary>
        public uint MaxCount
        {
            get;
            private set;
        }

        /// <summary> 制限回回数に達していない </summary>
        public bool CanChallenge
        {
            get
            {
                // A max of 0 means there is no limit.
                if (MaxCount == 0) return true;

                // Example: a count of 2 with a max of 3 allows a challenge, and 3 of 3 does not.
                return CurrentCount < MaxCount;
            }
        }

        /// <summary>
        /// 挑戦回数を 1 増やしたそう
        /// </summary>
        public ChallengeLimit AddCount()
        {
            return new ChallengeLimit(CurrentCount + 1, MaxCount);
        }
    }
}
