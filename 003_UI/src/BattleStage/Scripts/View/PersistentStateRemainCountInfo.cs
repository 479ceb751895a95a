/*
 * Pairs a remaining count with its counting type, tells whether the count has run out, and orders
 * such values.
 */
using BattleStage.Scripts.Effect.ExtraState;
using System;
using UI.Scripts.Parts;

namespace BattleStage.Scripts.View
{
    public class PersistentStateRemainCountInfo : IComparable<PersistentStateRemainCountInfo>
    {
        public static readonly PersistentStateRemainCountInfo Nothing = new PersistentStateRemainCountInfo(0, BattleStatusChangeInfo.RemainingType.None);

        public PersistentStateRemainCountInfo(int quantity, BattleStatusChangeInfo.RemainingType countType)
        {
            Value = quantity;
            CountType = countType;
        }

        public int Value { get; private set; }
        public BattleStatusChangeInfo.RemainingType CountType { get; private set; }

        public bool IsExhausted
        {
            get
            {
                // A None type never runs out, whatever Value holds, so Nothing is never exhausted.
                if (CountType == BattleStatusChangeInfo.RemainingType.None)
                {
                    return false;
                }
                return Value <= 0;
            }
        }

        public int CompareTo(PersistentStateRemainCountInfo other)
        {
            int x = (int)this.CountType;
            int y = (int)other.CountType;
            // When either type converts to zero, the lower type value sorts first, e.g. 0 against
            // 2 gives -1; otherwise the larger Value sorts first, e.g. this 3 against other 1
            // gives -1. other is dereferenced, so it must not be null.
            if (x * y == 0)
            {
                return Math.Sign(x - y);
            }
            else
            {
                return Math.Sign(other.Value - this.Value);
            }
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }
}
