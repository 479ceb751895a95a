/*
 * Scales the accuracy of skills owned by the unit holding a persistent state, for as long as that
 * state lasts. OnTriggered registers a hook that runs after the accuracy formula and stores its
 * disposable in the state under this part's ID. OnBeforeStateEnd reads the disposable back and
 * disposes it, which removes the hook. When an earlier state holds the same behaviour, the two
 * rates are compared with AcceptGreater to judge duplication.
 */
using System;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Hookable;
using SimpleJSON;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    /// <summary>
    /// 命中率係数の変更を行う
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_AccuracyMultiplier : ISkillBehaviourPart
    {
        public const string JN_RATE = "rate";

        /// <summary>
        /// 命中率の係数
        /// </summary>
        private float _rate;

        /// <summary>
        /// Each instance takes a fresh ID at construction, so the value it stores in a state cannot
        /// clash with another part's.
        /// </summary>
        private readonly BehaviourPartID _id = BehaviourPartID.New();


        public BehaviourPartID ID { get { return _id; } }

        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];

            _rate = args[JN_RATE].AsFloat;
        }

        public Expirators.DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            // FindSame looks in the earlier state for a part of this same type; null means there
            // is nothing to compare.
            var found = this.FindSame<Behaviour_AccuracyMultiplier>(earlierState);
            if (null == found) return Expirators.DuplicationJudgement.Undecidable;// 未判定（異なる）
            return found._rate.AcceptGreater(_rate);
        }

        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData,
            CharacterUnit targetUnit, IPersistentState state = null)
        {
            var disp = new CompositeDisposable();

            disp.Add(ProcessForUnit(behaviour, processData, targetUnit));

            // state defaults to null but is dereferenced here, so callers must pass the state that
            // will later reach OnBeforeStateEnd.
            state.SetValue<IDisposable>(ID, disp);
        }

        private IDisposable ProcessForUnit(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit holder)
        {
            var hook = BattleFormulas.Instance.SkillEffectAccuracyHookable.HookAfter(
                processData.EffectSet,
                (IHookEvent<float> ev, CharacterUnit owner, SkillProcessData data,
                    CharacterUnit target) =>
                {
                    // The hook fires for every unit's accuracy calculation on this effect set; the
                    // UnitID check limits it to the state holder.
                    if (owner.UnitID == holder.UnitID) //myself
                    {
                        // This replaces the computed result with the effect set's base
                        // AccuracyRate times the rate, for example 0.9 × 1.2 = 1.08.
                        ev.OverwriteResult(data.EffectSet.AccuracyRate * _rate);
                    }
                });

            return hook;
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target,
            IPersistentState state, Domain.Models.Skill.StateEndReason reason, ISkillEffectSet trigger = null)
        {
            // The null check covers a state that ends without OnTriggered ever having stored a
            // hook.
            var value = state.GetValue<IDisposable>(ID);
            if (null != value) value.Dispose();
        }

        public string DebugDescription { get { return this.ToString(); } }
    }
}
