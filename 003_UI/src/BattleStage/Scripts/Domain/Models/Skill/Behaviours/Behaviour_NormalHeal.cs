/*
 * Heals a target by a fixed quantity read from the skill's JSON arguments. Initialize must run
 * before the other members, because it sets the quantity that JudgeDuplication compares and
 * OnTriggered passes to the healing formula. The computed value is delivered through
 * BattleFacade.Heal as a heal hit. The state begin and end hooks do nothing.
 */
using System.Diagnostics;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    [DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_NormalHeal : ISkillBehaviourPart, IJsonInitializable, IDebugDescriptable
    {
        public const string JN_QUANTITY = "quantity";
        readonly BehaviourPartID _id = BehaviourPartID.New();

        public BehaviourPartID ID => _id;

        /// <summary>
        /// Heal amount from arguments.quantity. It is passed to the formula with
        /// QuantityTypeSpec.HEAL, where the ratio heal passes QuantityTypeSpec.RATIO.
        /// </summary>
        private float _quantity;

        public void Initialize(JSONNode node)
        {
            var arguments = node["arguments"];
            _quantity = arguments[JN_QUANTITY].AsFloat;
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            // If the earlier state holds no part of this type, the judgement stays Undecidable.
            // Otherwise the earlier quantity and the new one go to AcceptGreater, which decides.
            var same = this.FindSame<Behaviour_NormalHeal>(earlierState);
            if (same == null) return DuplicationJudgement.Undecidable;

            return (same._quantity).AcceptGreater(_quantity);
        }

        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target,
            IPersistentState state = null)
        {
            var owner = processData.OwnerUnit;
            // The healer is the process owner, not a state origin, so the value is computed from
            // owner and target.
            var healValue = BattleFormulas.Instance.NewHealingValue(owner, target, _quantity, QuantityTypeSpec.HEAL);
            var hitDataType = processData.GetDefaultHitDataType(behaviour);
            BattleFacade.Heal(processData, target, behaviour, new HitData(healValue, hitDataType, HitType.Heal));
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            StateEndReason reason, ISkillEffectSet trigger = null)
        {
        }

        public string DebugDescription => ToString();
    }
}
