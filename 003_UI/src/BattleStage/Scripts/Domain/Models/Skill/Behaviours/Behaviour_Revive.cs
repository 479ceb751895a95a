/*
 * Revives the target when triggered by passing the process data and behaviour to
 * BattleFacade.Revive. It reads no arguments and does nothing at the start or end of a state.
 */
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    [DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_Revive : ISkillBehaviourPart, IJsonInitializable, IDebugDescriptable
    {
        readonly BehaviourPartID _id = BehaviourPartID.New();
        public BehaviourPartID ID => _id;

        public void Initialize(JSONNode node)
        {
        }

        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target, IPersistentState state = null)
        {
            BattleFacade.Revive(processData, target, behaviour);
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, StateEndReason reason, ISkillEffectSet trigger = null)
        {
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            // Answers KeepPrevious whatever the earlier state and new effect are, without
            // searching for a matching part.
            return DuplicationJudgement.KeepPrevious;
        }

        public string DebugDescription => ToString();
    }
}
