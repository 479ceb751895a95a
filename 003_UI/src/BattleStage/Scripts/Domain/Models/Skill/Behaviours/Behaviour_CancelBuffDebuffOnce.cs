/*
 * Cancels, in one step, all buff and debuff variation on one chosen status parameter of the
 * target. Initialize turns the JSON "parameter" name into a UnitStatusParameterType and keeps the
 * picker that reads that parameter from a unit, which OnTriggered then uses. The part keeps
 * nothing in the state, so its begin and end hooks do nothing, and ending the state restores
 * nothing.
 */
using System;
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    [DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_CancelBuffDebuffOnce : ISkillBehaviourPart
    {
        public const string JN_PARAMETER = "parameter";

        private UnitStatusParameterType _statusType;
        private Func<CharacterUnit, ParameterBase> _parameterPicker;

        private readonly BehaviourPartID _id = BehaviourPartID.New();
        public BehaviourPartID ID => _id;

        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];
            // Enum.Parse throws ArgumentException when the name is not a member of the enum, so an
            // unknown parameter name fails here.
            _statusType = (UnitStatusParameterType)Enum.Parse(typeof(UnitStatusParameterType), args[JN_PARAMETER].Value);
            _parameterPicker = _statusType.GetParameterPicker();
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            return DuplicationJudgement.Undecidable;
        }
        
        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target, IPersistentState state = null)
        {
            var parameter = _parameterPicker(target);
            // The negated total is added as temporal variation so that the two cancel out:
            // persistent +20 and temporal -5 give a sum of 15, so -15 is added.
            var sum = parameter.PersistentVariation + parameter.TemporalVariation;
            parameter.AddTemporalVariation(behaviour, -sum);
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, StateEndReason reason, ISkillEffectSet trigger = null)
        {
        }

        #region debug

        public string DebugDescription => ToString();

        #endregion
    }
}
