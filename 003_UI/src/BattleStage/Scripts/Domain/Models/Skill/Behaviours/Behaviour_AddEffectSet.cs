/*
 * When triggered, applies another effect set of the same skill, picked by index from the skill
 * master's AllEffectSets. The new effect goes to the triggering target, or to the units returned
 * by that effect set's override selector. The part keeps no state between calls and its state
 * hooks do nothing. Duplication is always left Undecidable, so it never decides on its own whether
 * states overlap.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Hookable;
using DG.Tweening;
using Program.Scripts.Extensions;
using SimpleJSON;
using UnityEngine;
using Vexe.Runtime.Extensions;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.Models.SituationTester;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    [System.Diagnostics.DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_AddEffectSet : ISkillBehaviourPart
    {
        public const string JN_EFFECT_SET_INDEX = "effectsetindex";

        /// <summary>
        /// Add対象の効果セットインデックス
        /// </summary>
        private int _effectSetIndex;

        private readonly BehaviourPartID _id = BehaviourPartID.New();


        public BehaviourPartID ID { get { return _id; } }

        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];

            // The index comes from the skill definition; a negative value is rejected later, in
            // OnTriggered.
            _effectSetIndex = (int)args[JN_EFFECT_SET_INDEX];
        }

        private SkillEffectSet GetEffectSet(SkillProcessData data)
        {
            // The as cast yields null if the entry at the index is not a SkillEffectSet.
            return data.SkillMaster.AllEffectSets[_effectSetIndex] as SkillEffectSet;
        }

        public Expirators.DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            return Expirators.DuplicationJudgement.Undecidable;
        }

        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData,
            CharacterUnit target,IPersistentState state = null )
        {
            // The negative index is checked before the list lookup, and the skill ID and name are
            // logged so the faulty definition can be found.
            if (this._effectSetIndex < 0) //定義ファイルでの指定ミス
            {
                Debug.LogErrorFormat("対象の効果セットが指定されていません。スキルプレハブの設定ミスです。 #{0}:{1}",
                    processData.SkillMaster.ID, processData.SkillMaster.Name);
                return;
            }

            // Nothing is applied while the state reports itself inactive through
            // IsInactiveByOwnerExistence.
            if (state.IsInactiveByOwnerExistence()) {
                return;
            }

            var addEffect = GetEffectSet(processData);
            var targets = GetTargets(addEffect, processData.OwnerUnit, target);
            // Each target gets its own process data, built from the original owner.
            targets.Foreach(unit =>
                    {
                        // The new data lists the triggering target, while the loop's unit is the
                        // one passed to ProcessForUnit as the receiver.
                        var newData = addEffect.CreateNewSkillProcessData(processData.OwnerUnit, new List<CharacterUnit>() {target});
                        addEffect.ProcessForUnit(newData, processData.OwnerUnit, unit);
                    }
                );
        }

        /// <summary>
        /// 使用する効果セットにオーバーライドのしているセレクターがある場合はそこから対象を換える
        /// なければデフォルトの対象を換える
        /// </summary>
        IEnumerable<CharacterUnit> GetTargets(SkillEffectSet effectSet, CharacterUnit owner, CharacterUnit defaultTarget)
        {
            // With no override, the result is a one-element list holding the default target.
            // Otherwise the selector picks targets relative to the owner, not to the triggering
            // target.
            if (!effectSet.HasOverrideTargetSelector)
            {
                return new List<CharacterUnit>() {defaultTarget};
            }

            return effectSet.TargetSelector.Select(owner);
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, Domain.Models.Skill.StateEndReason reason, ISkillEffectSet trigger = null)
        {
        }

        public string DebugDescription { get { return this.ToString(); } }
    }
}
