/*
 * Decides when a persistent state expires, and like a behaviour part, judges whether a new effect
 * set duplicates the earlier state. It gets the same begin and before-end hooks as behaviour parts
 * but without the behaviour argument. It also builds remaining-count information for a state on
 * request.
 */
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using BattleStage.Scripts.View;


namespace BattleStage.Scripts.Domain.Models.Skill.Expirators
{
    public interface IPersistentStateExpirator : IJsonInitializable, IDebugDescriptable
    {
        BehaviourPartID ID { get; }
        bool Expired(IPersistentState state);
        DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect);
        void OnBeginState(CharacterUnit target, IPersistentState state, SkillProcessData processData);
        void OnBeforeStateEnd(CharacterUnit target, IPersistentState state, StateEndReason reason, ISkillEffectSet trigger = null);
        /// <summary>
        /// 状態の適用開示時などに、残存情報が必要な場合、ここから作って返す。
        /// 情報を必要とするのはFloorStateMonitorだけなので、そこで下準備をするようにし、
        /// ジェネリックにしないでおく。
        /// </summary>
        PersistentStateRemainCountInfo MakeRemainInfo(IPersistentState state);
    }
}
