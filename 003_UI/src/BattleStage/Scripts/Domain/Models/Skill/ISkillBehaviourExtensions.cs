/*
 * Runs skill behaviours against target units and the persistent state they belong to. For a list
 * of behaviours, each target unit is taken in turn and every behaviour is tried on it. A behaviour
 * is skipped when its state has already expired, except while the state's end event is being
 * handled, and it must pass all its filters before its parts are triggered. For real persistent
 * states, each processed behaviour then counts toward the state's affect count, and a state found
 * expired afterwards is removed from its party or unit.
 */
using System.Collections.Generic;
using System.Linq;
using Vexe.Runtime.Extensions;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Skill.TriggerFilters;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using BattleStage.Scripts.Domain.Models.Status;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    public static class ISkillBehaviourExtensions
    {
        /// <summary>
        /// スキル起動時の処理を起動
        /// </summary>
        /// <param name="behaviours"></param>
        public static void TestAndProcess(this IEnumerable<ISkillBehaviour> behaviours, SkillProcessData processData, IPersistentState state = null)
        {
            processData.TargetUnits.Foreach(unit =>
            {
                // Targets form the outer loop, so all behaviours finish on one unit before the
                // next unit is processed.
                behaviours.Foreach(x => x.TestAndProcess(processData, unit, state));
            });
        }

        /// <summary>
        /// フィルタを通過できているか判定する
        /// </summary>
        /// <param name="behaviour"></param>
        /// <param name="target"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public static bool TestFilters(this ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target, IPersistentState state)
        {
            // All returns true for an empty filter list, so a behaviour with no filters passes;
            // the cast assumes every behaviour passed in is a SkillBehaviour.
            return behaviour.Filters.All(x => x.Test((SkillBehaviour)behaviour, processData, target, state));
        }

        /// <summary>
        /// 各種Behaviourの各種Process()を実行する
        /// </summary>
        /// <param name="behaviour"></param>
        /// <param name="processData"></param>
        /// <param name="target"></param>
        /// <param name="state"></param>
        public static void Process(this ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target, IPersistentState state = null)
        {
            if (state != null && !(state is TemporalState))
            {
                // Set before the parts run so they can see whether the state had already expired
                // when this trigger fired.
                processData.IsAfterStateEnd = state.IsExpired;
            }

            behaviour.Parts.ForEach(x => x.OnTriggered(behaviour, processData, target, state));

            //OnUseふくめ、persistantStateを持つeffectかつ、判定通過したものについてカウント増やす
            //ここでCountIncrimentを掛けてる
            if (state == null || state is TemporalState)
            {
                return;
            }

            // Counting happens after the parts run, and the expiry check below reads the state
            // after this increment.
            state.IncrementAffectCountOf(behaviour);

            if (state.IsExpired)
            {
                if (processData.EffectSet.IsPartyStatus())
                {
                    target.FellowParty.PersistentStates.Delete(state, StateEndReason.Expired);
                }
                else
                {
                    // The unit's state is deleted only while it is still in the unit's list, so a
                    // state already removed is not deleted a second time.
                    if (target.Status.PersistentStateCollection.GetEffectList().Contains(state))
                    {
                        target.Status.PersistentStateCollection.Delete(target, state, StateEndReason.Expired);
                    }
                }
            }
        }

        /// <summary>
        /// Behaviourに含まれるBehaviourPartsのProcessを呼び出す
        /// </summary>
        /// <param name="behaviour"></param>
        /// <param name="target"></param>
        public static bool TestAndProcess(this ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target, IPersistentState state = null)
        {
            //状態のTurnEndが起こっているはずなのに状態が終了済みと言うのはおかしいので
            //ここの評価は行わない
            bool turnEnd = processData.DomainEvent is Event_PersistentStateEnd;
            // During Event_PersistentStateEnd the state may already read as expired, and its
            // end-of-state behaviours must still run.
            if (state != null && state.IsExpired && !turnEnd)
            {
                return false;
            }

            if (!behaviour.TestFilters(processData, target, state))
            {
                return false;
            }
            behaviour.Process(processData, target, state);
            return true;
        }

        public static bool IsTriggerdOnUse(this ISkillBehaviour behaviour)
        {
            return behaviour.TriggerHandlerFactory is Factory_OnUseHandler;
        }
    }
}
