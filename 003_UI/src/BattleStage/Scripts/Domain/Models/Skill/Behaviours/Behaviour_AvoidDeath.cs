/*
 * Keeps the target from being knocked out while a persistent state lasts. OnTriggered hooks in
 * before the target's exist flag is unset. When HP exhaustion causes the knockout, the hook
 * cancels it and sets HP to a fixed value. The hook's disposable is stored in the state under this
 * part's ID, so repeated triggers do not stack hooks. Ending the state early disposes the hook; on
 * natural expiry the hook stays until it next fires and then unsubscribes itself.
 */
using System;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Hookable;
using SimpleJSON;
using UniRx;
using UnityEngine;
using DebugLogger = BattleStage.Scripts.Debug.DebugLogger;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    /// <summary>
    /// 戦闘不能を回避する
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_AvoidDeath : ISkillBehaviourPart
    {
        public const string JN_HP = "HP";

        /// <summary>
        /// 戦闘不能回避後のHP固定値
        /// </summary>
        private int _afterHp;

        private readonly BehaviourPartID _id = BehaviourPartID.New();


        public BehaviourPartID ID { get { return _id; } }

        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];

            _afterHp = args[JN_HP].AsInt;
        }

        public Expirators.DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            var found = this.FindSame<Behaviour_AvoidDeath>(earlierState);
            if (null == found) return Expirators.DuplicationJudgement.Undecidable;// 未判定（異なる）
            return found._afterHp.AcceptGreater(_afterHp);
        }

        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData,
          CharacterUnit target, IPersistentState state = null)
        {
            var disp = state.GetValue<IDisposable>(ID);
            // A stored disposable means a hook from an earlier trigger of this state is still
            // registered.
            if (null != disp) return;// 既に稼働中

            disp = target.UnsetExistFlag.HookBefore(processData.EffectSet, (hookEvent, hpChangeEvent) =>
                {
                    if (hpChangeEvent.IsExhausted) // HP枯渇による死亡時判定
                    {
                        hookEvent.OverwriteResult(true); // 戦闘不能にセットしようとしたらセットしない

                        // The gap is measured against effective HP, committed plus pending.
                        // Example: target 1, committed 100, reserved -150 gives -50, so a
                        // variation of +51 is added.
                        var gap = (_afterHp) - (target.Status.HP.CommittedValue + target.Status.HP.ReservedVariation);
                        if (0 == gap) return; // Gapが無い場合は何もしない
                        target.Status.HP.AddVariation(behaviour, gap);
                        // After expiry the hook still saves the unit one last time, then removes
                        // itself.
                        if (state.IsExpired) hookEvent.UnsubscribeMe();
                    }
                });

            state.SetValue(ID, disp);
        }


        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, 
            IPersistentState state, StateEndReason reason, ISkillEffectSet trigger = null)
        {
            // On Expired the hook is left in place and unsubscribes itself the next time it fires.
            if (reason == StateEndReason.Expired) return;
            // 自然消滅以外は効果解除
            var value = state.GetValue<IDisposable>(ID);
            if (null != value) value.Dispose();
        }

        public string DebugDescription { get { return this.ToString(); } }
    }
}
