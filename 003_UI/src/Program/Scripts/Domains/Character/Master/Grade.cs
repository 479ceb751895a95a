/*
 * Integer value object for a character's grade, with the grade range, level caps and attention
 * threshold. The constructor accepts any int without checking it against MIN and MAX.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Character.Master
{
    public class Grade : IntValueObject
    {
        public const int MIN = 1;
        public const int MAX = 7;
        public const int BASE_MAX_LEVEL = 50;
        public const int UPPER_MAX_LEVEL = 70;

        const int LOST_ATTENTION_RARITY_THRESHOLD = 5;


        public Grade(int value) : base(value)
        {
        }

        public bool IsMax()
        {
            return Value == MAX;
        }

        /// <summary>
        /// The level cap is 70 only at the top grade, 7, and 50 for every other value, including
        /// out-of-range ones.
        /// </summary>
        public int MaxLevel
        {
            get
            {
                if (IsMax())
                {
                    return UPPER_MAX_LEVEL;
                }
                return BASE_MAX_LEVEL;
            }
        }

        /// <summary>
        /// True from 5 upward: grades 5, 6 and 7 return true, and 4 returns false.
        /// </summary>
        public bool IsAttentionGrade()
        {
            return Value >= LOST_ATTENTION_RARITY_THRESHOLD;
        }
    }
}
