/*
 * Identifier value types for effect sets. EffectSetID wraps a given int and has an Empty instance
 * holding 0. EffectSetInstanceID takes its numbers from a static counter.
 */
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using BattleStage.Scripts.Domain.Models.Status;
using UniRx;
using Unit = UniRx.Unit;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    public class EffectSetID : IntIDValueObject
    {
        /// <summary>
        /// The Unit parameter only tells this private constructor apart from the public int one, so
        /// Empty can be built here.
        /// </summary>
        private EffectSetID(Unit unit):base(0){}
        public EffectSetID(int effectSetID):base(effectSetID){}

        [Utage.Hide]
        public static readonly EffectSetID Empty = new EffectSetID(Unit.Default);

        public EffectSetID Clone() => new EffectSetID(Value);
    }

    public class EffectSetInstanceID : IntIDValueObject
    {
        internal EffectSetInstanceID(int partID) : base(partID)
        {
        }

        /// <summary>
        /// Post-increment: the first call yields 1, the next 2, and so on, from one static counter
        /// shared by every caller.
        /// </summary>
        internal static EffectSetInstanceID New() => new EffectSetInstanceID(_autoIncriment++);

        private static int _autoIncriment = 1;
        /// <summary>
        /// Clone reuses the current value and does not advance the counter.
        /// </summary>
        public EffectSetInstanceID Clone() => new EffectSetInstanceID(Value);
    }
}
