/*
 * Applies a static change to one status parameter of a unit. The parameter is chosen by enum value
 * and the amount is chosen by the subclass. Settings come from the constructor or from a JSON
 * "arguments" node, and both paths resolve a picker function that finds the parameter on a unit.
 * When a state begins, or on a trigger without a state, the picked parameter gets a static
 * variation recorded against the calling behaviour, sized by CalcFinalQuantity.
 */
using System;
using System.Diagnostics;
using System.Linq.Expressions;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    [DebuggerDisplay("{DebugDescription}")]
    public abstract class BaseBehaviourStaticBuff : ISkillBehaviourPart, IJsonInitializable, IDebugDescriptable
    {
        public const string JN_QUANTITY = "quantity";
        public const string JN_PARAMETER = "parameter";

        /// <summary>
        /// Each instance draws a fresh ID when it is built, so two buffs with equal settings still
        /// have different IDs.
        /// </summary>
        readonly BehaviourPartID _id = BehaviourPartID.New();
        float _quantity;
        UnitStatusParameterType _statusType;
        Func<CharacterUnit, ParameterBase> _parameterPicker;

        public BaseBehaviourStaticBuff(UnitStatusParameterType parameterType, float quantity)
        {
            _quantity = quantity;
            _statusType = parameterType;
            _parameterPicker = _statusType.GetParameterPicker();
        }

        /// <summary>
        /// Leaves quantity, type and picker unset, so Initialize must run before any processing.
        /// Until then the picker stays null.
        /// </summary>
        public BaseBehaviourStaticBuff()
        {
        }

        public BehaviourPartID ID { get { return _id; } }

        public float Quantity { get { return _quantity; } }

        public UnitStatusParameterType StatusParameterType { get { return _statusType; } }
        /// <summary>
        /// Subclasses size the amount from the parameter as it stands at this moment. Variations
        /// applied earlier to the same parameter can therefore change the result.
        /// </summary>
        protected virtual void ProcessForUnit(ISkillBehaviour behaviour, CharacterUnit target)
        {
            var param = GetParameter(target);
            float quantity = CalcFinalQuantity(param);
            param.AddStaticVariation(behaviour, quantity);
        }

        protected ParameterBase GetParameter(CharacterUnit unit)
        {
            return _parameterPicker(unit);
        }

        protected abstract float CalcFinalQuantity(ParameterBase param);

        public void Initialize(JSONNode node)
        {
            var arguments = node["arguments"];

            _quantity = arguments[JN_QUANTITY].AsFloat;
            // Enum.Parse matches names case-sensitively here and throws if the name is not a
            // UnitStatusParameterType member.
            _statusType = (UnitStatusParameterType)Enum.Parse(typeof(UnitStatusParameterType), arguments[JN_PARAMETER].Value);
            _parameterPicker = _statusType.GetParameterPicker();
        }

        public DuplicationJudgement JudgeDuplication(Status.IPersistentState earlierState, SkillEffectSet newEffect)
        {
            // Never resolves duplicates itself: every comparison returns Undecidable.
            return DuplicationJudgement.Undecidable;
        }

        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, Status.IPersistentState state, SkillProcessData processData)
        {
            ProcessForUnit(behaviour, target);
        }

        public abstract string DebugDescription { get; }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target, Status.IPersistentState state = null)
        {
            // Calls that carry a state return at once. States apply this buff through OnBeginState
            // instead.
            if (state != null) return;
            ProcessForUnit(behaviour, target);
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, Status.IPersistentState state, StateEndReason reason, ISkillEffectSet trigger = null)
        {
        }
    }
}
