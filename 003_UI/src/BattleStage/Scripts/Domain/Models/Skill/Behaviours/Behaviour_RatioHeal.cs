/*
 * Heals a target by a ratio read from the skill's JSON arguments, passing it to the healing
 * formula with QuantityTypeSpec.RATIO. The heal is computed from the process owner against the
 * target and delivered through BattleFacade.Heal as a heal hit. Duplicates are judged by comparing
 * earlier and new ratios of this type.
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
    public class Behaviour_RatioHeal : ISkillBehaviourPart, IJsonInitializable, IDebugDescriptable
    {
        public const string JN_RATIO = "ratio";
        readonly BehaviourPartID _id = BehaviourPartID.New();

        public BehaviourPartID ID => _id;

        private float _ratio;

        public void Initialize(JSONNode node)
        {
            var arguments = node["arguments"];
            _ratio = arguments[JN_RATIO].AsFloat;
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            // With no earlier part of this type in the state the result is Undecidable; otherwise
            // the earlier ratio and the new one go to AcceptGreater.
            var same = this.FindSame<Behaviour_RatioHeal>(earlierState);
            if (same == null) return DuplicationJudgement.Undecidable;

            return (same._ratio).AcceptGreater(_ratio);
        }

        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target,
            IPersistentState state = null)
        {
            var owner = processData.OwnerUnit;
            var healValue = BattleFormulas.Instance.NewHealingValue(owner, target, _ratio, QuantityTypeSpec.RATIO);
            // The hit data type comes from processData for this behaviour, while HitType is fixed
            // to Heal.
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
