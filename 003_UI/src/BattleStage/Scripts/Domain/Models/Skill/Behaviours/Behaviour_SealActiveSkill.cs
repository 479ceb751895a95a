/*
 * Seals the target's active skill selection while a state lasts. OnTriggered places the seal under
 * the effect set's instance ID and keeps the returned disposer in the state. OnBeforeStateEnd
 * fetches and disposes that disposer, which is how the seal is lifted.
 */
using System;
using System.Diagnostics;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    [DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_SealActiveSkill : ISkillBehaviourPart, IJsonInitializable, IDebugDescriptable
    {
        readonly BehaviourPartID _id = BehaviourPartID.New();
        public BehaviourPartID ID => _id;

        public void Initialize(JSONNode node)
        {
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            return DuplicationJudgement.KeepPrevious;
        }
        
        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit targetUnit,
            IPersistentState state = null)
        {
            // The disposer returned by Seal is the only handle shown for undoing it, so it is
            // stored in the state for OnBeforeStateEnd.
            var disposer = targetUnit.Status.SelectActiveSkillState.Seal(processData.EffectSet.InstanceID);
            state.SetValue(ID, disposer);
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            StateEndReason reason, ISkillEffectSet trigger = null)
        {
            var disposer = state.GetValue<IDisposable>(ID);
            // No disposer means no seal was stored for this state, so nothing is disposed.
            if (disposer != null)
            {
                disposer.Dispose();
            }
        }

        public string DebugDescription => ToString();
    }
}
