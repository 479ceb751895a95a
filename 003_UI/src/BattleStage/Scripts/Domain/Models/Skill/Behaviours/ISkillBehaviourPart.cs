/*
 * A JSON-configured part of a skill behaviour, identified by a BehaviourPartID. It judges whether
 * a new effect set may replace an earlier state. It also gets hooks when the behaviour triggers,
 * when a state begins, and just before a state ends with its reason, and each hook is passed the
 * owning behaviour. The trigger hook's state and the end hook's trigger default to null.
 */
using UniRx;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Skill.TriggerFilters;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    public interface ISkillBehaviourPart : IJsonInitializable, IDebugDescriptable
    {
        BehaviourPartID ID { get; }
        DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect);

        void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData,
            CharacterUnit targetUnit, IPersistentState state = null);
		void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData);
		void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
                StateEndReason reason, ISkillEffectSet trigger = null);
    }
}
