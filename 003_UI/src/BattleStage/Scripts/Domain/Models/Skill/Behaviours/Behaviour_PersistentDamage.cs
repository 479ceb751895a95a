/*
 * Deals damage over time, sized by a quantity and an optional element read from the JSON
 * arguments. On each trigger the element is resolved and damage is computed from the state's
 * origin unit against the target. The result goes to BattleFacade.GivePersistentDamage. Duplicates
 * of this type are judged by passing the earlier and new quantities to AcceptGreater.
 */
using System.Diagnostics;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    [DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_PersistentDamage : ISkillBehaviourPart, IJsonInitializable, IDebugDescriptable
    {
        public const string JN_QUANTITY = "quantity";
        public const string JN_ELEMENT = "element";
        readonly BehaviourPartID _id = BehaviourPartID.New();

        public BehaviourPartID ID => _id;

        private float _quantity;
        /// <summary>
        /// Zero means no element override; any other value is cast to Element by GetElement.
        /// </summary>
        private int _element = 0;

        public void Initialize(JSONNode node)
        {
            var arguments = node["arguments"];
            _quantity = arguments[JN_QUANTITY].AsFloat;
            _element = arguments[JN_ELEMENT].AsInt;
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            // With no earlier part of this type the judgement is Undecidable; otherwise the
            // earlier and new quantities decide it.
            var same = this.FindSame<Behaviour_PersistentDamage>(earlierState);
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
            var element = GetElement(processData);
            // The attacker is taken from state.OriginUnit rather than from the process owner, so
            // this path reads the state it is given.
            var damage = BattleFormulas.Instance.NewPersistentDamage(state.OriginUnit, target, _quantity, element);
            BattleFacade.GivePersistentDamage(processData, target, behaviour, damage);
        }
        
        /// <summary>
        /// Resolves the element. With _element 0 the skill's own processData.Element is used; with,
        /// for example, 3 the result is (Element)3.
        /// </summary>
        Element GetElement(SkillProcessData processData)
        {
            if (_element == 0)
            {
                return processData.Element;
            }
            else
            {
                return (Element) _element;
            }
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            StateEndReason reason, ISkillEffectSet trigger = null)
        {
        }

        public string DebugDescription => ToString();
    }
}
