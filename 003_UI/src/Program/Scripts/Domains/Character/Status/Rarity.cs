/*
 * An integer rarity value object, ordered by its number, with thresholds for attention display and
 * story reading.
 */
using System;
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Character.Status {
    public class Rarity : IntValueObject, IComparable<Rarity> {
        public Rarity(int value) : base(value) {

        }
        private const int LOST_ATTENTION_RARITY_THRESHOLD = 5;

        public const int ENABLE_READING_STORY_RARITY_THRESHOLD = 3;

        /// <summary>
        /// True from 5 upward: rarity 4 gives false, and 5 or 6 give true.
        /// </summary>
        public bool IsAttentionRarity() {
            return Value >= LOST_ATTENTION_RARITY_THRESHOLD;
        }

        public int CompareTo(Rarity other) {
            return Value.CompareTo(other.Value);
        }
    }
}
