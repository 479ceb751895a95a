/*
 * Deals oracle assist damage and takes no configurable arguments: Initialize reads nothing and
 * duplication is always Undecidable. When triggered, the damage is computed from the party of the
 * unit currently operating the turn against the target. It is then handed to
 * BattleFacade.GiveOracleAssistDamage.
 */
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    [DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_OracleAssistDamage : ISkillBehaviourPart, IJsonInitializable, IDebugDescriptable
    {
        readonly BehaviourPartID _id = BehaviourPartID.New();
        public BehaviourPartID ID => _id;

        public void Initialize(JSONNode node)
        {
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            // There are no arguments to compare, so no earlier state is inspected and the answer
            // is fixed.
            return DuplicationJudgement.Undecidable;
        }

        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target,
            IPersistentState state = null)
        {
            // The attacker comes from TurnSituation.CurrentOperator rather than from processData,
            // so the result depends on whose turn it is when the behaviour fires.
            var assistUnit = TurnSituation.CurrentOperator;
            var damage = BattleFormulas.Instance.NewOracleAssistDamage(assistUnit.FellowParty, target);
            BattleFacade.GiveOracleAssistDamage(processData, target, behaviour, damage);
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            StateEndReason reason, ISkillEffectSet trigger = null)
        {
        }

        public string DebugDescription => ToString();
    }
}
