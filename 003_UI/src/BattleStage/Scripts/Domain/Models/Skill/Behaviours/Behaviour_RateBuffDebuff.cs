/*
 * Shifts a chosen unit status by a rate of its basic value while a persistent state lasts.
 * Initialize parses the rate and the status name, and resolves a picker function that selects that
 * parameter from a unit. OnTriggered adds a persistent variation and stores its occasion ID in the
 * state under this part's ID. OnBeforeStateEnd reads that ID back and removes the variation, so
 * both calls must receive the same state.
 */
using System;
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    [DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_RateBuffDebuff : ISkillBehaviourPart, IJsonInitializable, IDebugDescriptable
    {
        public const string JN_RATE = "rate";
        public const string JN_PARAMETER = "parameter";

        readonly BehaviourPartID _id = BehaviourPartID.New();
        public BehaviourPartID ID => _id;

        private float _rate;
        private UnitStatusParameterType _statusType;
        private Func<CharacterUnit, ParameterBase> _parameterPicker;

        public void Initialize(JSONNode node)
        {
            var arguments = node["arguments"];
            _rate = arguments[JN_RATE].AsFloat;
            // Enum.Parse throws if the parameter string is not a UnitStatusParameterType name, so
            // bad data fails during Initialize rather than during battle.
            _statusType = (UnitStatusParameterType) Enum.Parse(typeof(UnitStatusParameterType), arguments[JN_PARAMETER].Value);
            _parameterPicker = _statusType.GetParameterPicker();
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            // Only an earlier part targeting the same status type counts as a match, so buffs on
            // different statuses are never compared.
            var same = this.FindSame<Behaviour_RateBuffDebuff>(earlierState, x => x._statusType == _statusType);
            if (same == null) return DuplicationJudgement.Undecidable;

            return (same._rate).AcceptGreater(_rate);
        }

        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target, IPersistentState state = null)
        {
            // Runs before the variation is added, with the same behaviour, target, state and
            // process data.
            OwnerExistenceSyncronizer.CreateWithDefaultCallbacksIfNecessary(this, behaviour, target, state, processData);
            var param = GetParameter(target);
            var value = CalcValue(processData, param);
            var occasionID = param.AddPersistentVariation(behaviour, value);
            state.SetValue(ID, occasionID);
        }

        ParameterBase GetParameter(CharacterUnit unit)
        {
            return _parameterPicker(unit);
        }

        private float CalcFinalQuantity(ParameterBase param)
        {
            // The amount is built from BasicValue times the rate. BasicValue 200 with rate 0.1
            // gives +20, and with rate -0.25 gives -50.
            return param.BasicValue * _rate;
        }
        
        private float CalcValue(SkillProcessData processData, ParameterBase param)
        {
            return CalcFinalQuantity(param);
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            StateEndReason reason, ISkillEffectSet trigger = null)
        {
            var occasionID = state.GetValue<OccasionID>(ID);
            // No stored ID means nothing was added under this part, so there is nothing to remove.
            if (occasionID == null) return;
            var param = GetParameter(target);
            param.RemoveVariation(occasionID);
        }

        public string DebugDescription => ToString();
    }
}
