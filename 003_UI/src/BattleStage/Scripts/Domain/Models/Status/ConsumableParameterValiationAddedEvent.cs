/*
 * Describes one reserved change to a consumable parameter: the values before and after, the ID of
 * the change, and the skill behaviour that made it. The behaviour is kept in the project's
 * WeakReference wrapper and read back through GetTarget. Flags derived from the two values
 * classify the change: 5 to 0 is both exhausted and damage, 0 to 3 is revived, and 8 to 8 matches
 * none.
 */
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Utils;

namespace BattleStage.Scripts.Domain.Models.Status
{
    public class ConsumableParameterValiationAddedEvent
    {
        private readonly BattleStage.Scripts.Utils.WeakReference<ISkillBehaviour> _behaviour;
        public readonly int PreviousValue;
        public readonly int NewValue;
        /// <summary>
        /// The constructor does not set Target.
        /// </summary>
        public CharacterUnit Target;

        public ConsumableParameterValiationAddedEvent(int previous, int newValue,  OccasionID id,ISkillBehaviour behaviour)
        {
            OccasionID = id;
            _behaviour = new WeakReference<ISkillBehaviour>(behaviour);
            this.PreviousValue = previous;
            NewValue = newValue;
        }

        public OccasionID OccasionID { get; private set; }

        public ISkillBehaviour Behaviour { get { return _behaviour.GetTarget(); } }

        /// <summary>
        /// 直前のパラメータが1以上、かつ変更後のパラメータが0以下の場合に、
        /// パラメータを使い切った事を表すフラグ。
        /// </summary>
        public bool IsExhausted { get { return (NewValue <= 0 && PreviousValue > 0); } }

        /// <summary>
        /// 直前のパラメータが0以下、かつ変更後のパラメータが1以上の場合に、
        /// HPが回復して生存状態に戻ったことを表すフラグ
        /// </summary>
        public bool IsRevived { get { return (PreviousValue <= 0 && NewValue > 0); } }

        /// <summary>
        /// 変更前よりも値がへった場合、ダメージを受けた事を表すフラグ
        /// </summary>
        public bool IsDamage { get { return (NewValue < PreviousValue); } }
    }
}
