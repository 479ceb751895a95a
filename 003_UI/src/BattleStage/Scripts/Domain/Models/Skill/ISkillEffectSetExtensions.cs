/*
 * Applies a skill effect set to a unit or a party, creating persistent states as needed. For a
 * unit, an effect without a persistent state runs at once: through a temporal state, or for auto
 * skills by running its on-use behaviours directly. An effect with a persistent state must pass a
 * state-change gate, a bad-state resistance roll when its category is a bad state, and a
 * duplication check against the states already held; only then is a new PersistentState added and
 * begun. The party path runs the same duplication check against the party's states but has no gate
 * or resistance roll. GetDefaultHitDataType sorts an effect set into persistent, other or main hit
 * data.
 */
using System.Collections.Generic;
using System.Linq;
using Vexe.Runtime.Extensions;
using Assets.BattleStage.Scripts.Utils;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using BattleStage.Scripts.Domain.Models.Status;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    public static class ISkillEffectSetExtensions
    {
        public static bool IsPartyStatus(this ISkillEffectSet effectSet)
        {
            // An effect without a persistent state counts as neither a party, an immortal nor an
            // owner-synced status.
            return effectSet.PersistentState != null && effectSet.PersistentState.PartyState;
        }

        public static bool IsImmortalStatus(this ISkillEffectSet effectSet)
        {
            return effectSet.PersistentState != null && effectSet.PersistentState.Immortal;
        }

        public static bool IsSyncOwnerExistenceStatus(this ISkillEffectSet effectSet)
        {
            return effectSet.PersistentState != null && effectSet.PersistentState.SyncToOwnerExistence;
        }

        /// <summary>
        /// Effectを発動するためのProcessDataを生成する
        /// 
        /// この時点ではまだ発動判定が行われてないので、Processの中で発動判定を行うこと
        /// 
        /// </summary>
        public static SkillProcessData CreateNewSkillProcessData(this SkillEffectSet effectSet, CharacterUnit owner, List<CharacterUnit> targets)
        {
            var element = effectSet.SkillMaster.Element;

            // Only the element, effect set and owner go into the new data; the targets are set
            // next, and whether the effect fires is decided later during processing.
            SkillProcessData processData = SkillProcessData.CreateNew(element, effectSet, owner);

            //ここでは使う時点では一つのtargetsに対して適用する場合が多い
            processData.TargetUnits = targets;

            return processData;
        }

        public static void ProcessForUnit(this SkillEffectSet effectSet, SkillProcessData processData, CharacterUnit owner, CharacterUnit target)
        {
            // stateに対して行われる行為を検査する。(メディサマ、メディテイト・バイオリムネシア対応)
            if (!target.CanStateChange.Invoke(effectSet))
            {
                // When the target refuses this effect set, nothing is applied at all, temporal or
                // persistent.
                return;
            }

            //状態を含まないエフェクトはその場で呼び出して終わり
            if (effectSet.PersistentState == null)
            {
                ProcessForUnitAsTemporal(effectSet, processData, owner, target);
                return;
            }

            //持続時間持ちの状態の場合、カウントを増やす
            //生成: 登録時 (further_1までは減算のみなので)
            //本体自社に関してはseteffect処理の最中、アクション前、最終的にendで減算される
            var category = processData.EffectSet.Category;

            bool isBadState = category.IsBadState();

            if (isBadState)
            {
                //バッドステート付与を試行 不発生なら何もしない
                var isAffectFailed = BattleFormulas.Instance.TestBadStateAffectionFailed(processData, owner, target);
                if (isAffectFailed)
                {
                    // A failed bad-state roll stops here, before any duplication check, so an
                    // existing state is never overwritten by an effect that didn't take.
                    return;
                }
            }

            //重複判定
            IPersistentState tagMatched;
            var judge = JudgeDuplication(effectSet, target, out tagMatched);

            // When the judgement tells the newer effect to withdraw, the earlier state is kept and
            // no new state is made.
            if (judge.ShouldWithdrawNewer())
            {
                return;
            }

            if (judge == DuplicationJudgement.Overwrite)
            {
                // The matched state ends with reason Overwrited before the new one is added, so
                // the two never stand on the unit together.
                target.Status.PersistentStateCollection.Delete(target, tagMatched, effectSet, StateEndReason.Overwrited);
            }

            var newState = new PersistentState(target, owner, category, effectSet);
            target.AddEffect(newState);
            // OnBeginState runs after AddEffect, so the new state is already on the unit when the
            // effect set begins it.
            effectSet.OnBeginState(processData, target, newState);
        }

        /// <summary>
        /// 状態無しのエフェクトをユニットに適用する
        /// </summary>
        private static void ProcessForUnitAsTemporal(SkillEffectSet effectSet, SkillProcessData processData, CharacterUnit owner, CharacterUnit target)
        {
            //自陣営での発動はon_useのものを自デッキ1体目にのみ適用する
            if (processData.SkillMaster is SkillMaster_Auto)
            {
                // Auto skills get no temporal state: only their on-use behaviours run, once, on
                // this target, with no state passed.
                effectSet.GetBehavioursUnderTrigger<Factory_OnUseHandler>().Foreach(x => x.TestAndProcess(processData, target));
                return;
            }

            var temporalState = TurnSituation.Current.CurrentPhaseSitutation.CreateTemporalState(processData, target);

            effectSet.OnBeginState(processData, target, temporalState);

            //とくに情報には表示されない
        }

        /// <summary>
        /// 重複判定
        /// </summary>
        /// <param name="effectSet"></param>
        /// <param name="target"></param>
        /// <param name="tagMatched"></param>
        /// <returns></returns>
        private static DuplicationJudgement JudgeDuplication(SkillEffectSet effectSet, CharacterUnit target, out IPersistentState tagMatched)
        {
            tagMatched = null;
            var findTags = effectSet.PersistentState.DuplicationTags;

            // Each early Undecidable return leaves the new state to be added alongside any
            // existing ones.
            if (findTags.IsEmpty)
            {
                return DuplicationJudgement.Undecidable;
            }

            var duplicateCondition = effectSet.PersistentState.DuplicateCondition;
            if (duplicateCondition == null)
            {
                return DuplicationJudgement.Undecidable;
            }

            // Only the first held state that shares any tag with the new effect's duplication tags
            // is judged; for example, with tags {poison}, the first state whose CategoryTags
            // include poison is matched even if later states match too.
            tagMatched = target.Status.PersistentStateCollection.GetEffectList().FirstOrDefault(state =>
            {
                var isDup = state.EffectSet.CategoryTags.HasAny(findTags.GetAll());
                return isDup;
            });

            if (tagMatched == null)
            {
                return DuplicationJudgement.Undecidable;
            }

            //重複判定
            var judge = duplicateCondition.Judge(tagMatched, effectSet);
            // The condition weighs the matched earlier state against the new effect set to produce
            // the judgement.
            return judge;
        }

        public static void ProcessForParty(this SkillEffectSet effectSet, Party party, SkillProcessData processData, CharacterUnit owner)
        {
            var category = processData.EffectSet.Category;

            //BadStateは状態付与時に失敗判定があるためここでは発動しない

            IPersistentState tagMatched;
            var judge = JudgeDuplication(effectSet, party, out tagMatched);
            if (judge.ShouldWithdrawNewer())
            {
                return;
            }
            if (judge == DuplicationJudgement.Overwrite)
            {
                // The same overwrite rule as for units, applied to the party's state list.
                party.PersistentStates.Delete(tagMatched, effectSet, StateEndReason.Overwrited);
            }

            // Party states have no target unit, so null is passed for it; unlike the unit path,
            // the effect set's OnBeginState is not called here.
            var newState = new PersistentState(null, owner, category, effectSet);
            party.PersistentStates.Add(newState, processData);
        }

        private static DuplicationJudgement JudgeDuplication(SkillEffectSet effectSet, Party party, out IPersistentState tagMatched)
        {
            tagMatched = null;
            var findTags = effectSet.PersistentState.DuplicationTags;

            if (findTags.IsEmpty)
            {
                return DuplicationJudgement.Undecidable;
            }

            var duplicateCondition = effectSet.PersistentState.DuplicateCondition;
            if (duplicateCondition == null)
            {
                return DuplicationJudgement.Undecidable;
            }

            tagMatched = party.PersistentStates.GetEffectList().FirstOrDefault(state =>
            {
                var isDup = state.EffectSet.CategoryTags.HasAny(findTags.GetAll());
                return isDup;
            });

            if (tagMatched == null)
            {
                return DuplicationJudgement.Undecidable;
            }

            //重複判定
            var judge = duplicateCondition.Judge(tagMatched, effectSet);
            return judge;
        }

        /// <summary>
        /// バトル外スキルはバトル中に発動することがないのでこの判定は常に間違い DeckStatusに回収するときここ使ってない
        /// </summary>
        public static HitDataType GetDefaultHitDataType(this ISkillEffectSet effectSet)
        {
            //パーシステント持ちはpersistent_behaviourとして扱う
            if (effectSet.PersistentState != null)
            {
                // Persistent takes precedence, so a delayed effect that has a persistent state is
                // still Persistent.
                return HitDataType.Persistent;
            }

            //Delay持ちとオーバーライド持ちは Other側で発動できるようにする
            //(オーバーライド持ちがMainに引っかかると再びProcessedするであろう攻撃対象決定過程を通過してしまい、膨大なループが発生する)
            if (effectSet.IsDelay || effectSet.HasOverrideTargetSelector)
            {
                return HitDataType.TemporalOther;
            }
            return HitDataType.TemporalMain;
        }
    }
}
