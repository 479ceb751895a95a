/*
 * Deals an attack whose damage follows another chosen status of the attacker. Initialize reads a
 * quantity, a status name resolved to a picker function, and an optional element. When triggered,
 * the owner's attack gets a temporal variation equal to the gap between the chosen status and the
 * current attack. The hit type and damage are then computed and given as a single temporal hit.
 */
using System;
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.InWaveAction;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    [DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_StatusDependAttackDamage : ISkillBehaviourPart, IJsonInitializable, IDebugDescriptable
    {
        public const string JN_QUANTITY = "quantity";
        public const string JN_STATUS = "status";
        public const string JN_ELEMENT = "element";

        readonly BehaviourPartID _id = BehaviourPartID.New();
        public BehaviourPartID ID => _id;

        private float _quantity;
        private UnitStatusParameterType _statusType;
        private Func<CharacterUnit, ParameterBase> _statusPicker;
        /// <summary>
        /// Zero leaves the element to processData; other values are cast to Element.
        /// </summary>
        private int _element = 0;

        public void Initialize(JSONNode node)
        {
            var arguments = node["arguments"];
            _quantity = arguments[JN_QUANTITY].AsFloat;
            _statusType = (UnitStatusParameterType) Enum.Parse(typeof(UnitStatusParameterType), arguments[JN_STATUS].Value);
            _statusPicker = _statusType.GetParameterPicker();
            _element = arguments[JN_ELEMENT].AsInt;
        }
        
        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            // Only earlier parts with the same status type match, so attacks based on different
            // statuses are not compared.
            var same = this.FindSame<Behaviour_StatusDependAttackDamage>(earlierState, x => x._statusType == _statusType);
            if (same == null) return DuplicationJudgement.Undecidable;
            if (same._statusType != _statusType) return DuplicationJudgement.Undecidable;

            return (same._quantity).AcceptGreater(_quantity);
        }
        
        ParameterBase GetParameter(CharacterUnit unit)
        {
            return _statusPicker(unit);
        }

        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            SkillProcessData processData)
        {
        }
        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target,
            IPersistentState state = null)
        {
            var element = GetElement(processData);
            var owner = processData.OwnerUnit;
            // The chosen status is read from the owner, the attacker, not from the target.
            var param = GetParameter(owner);
            var currentValue = param.Value;
            var currentAttack = owner.Status.Attack.Value;
            // The variation is the difference: status 150 with attack 90 adds +60, and status 70
            // with attack 90 adds -20. It is added before DetermineHitType and NewTemporalDamage,
            // which both receive the owner.
            owner.Status.Attack.AddTemporalVariation(behaviour, currentValue - currentAttack);
            var hitType = BattleFacade.DetermineHitType(processData, owner, target);
            // _quantity goes to the formula together with the hit type chosen just before and the
            // resolved element.
            var hitData = BattleFormulas.Instance.NewTemporalDamage(owner, target, _quantity, hitType, element);
            BattleFacade.GiveTemporalDamage(processData, target, behaviour, new[] { hitData });
        }
        
        Element GetElement(SkillProcessData processData)
        {
            // With _element 0 the skill's own element is kept; with, for example, 2 the result is
            // (Element)2.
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
