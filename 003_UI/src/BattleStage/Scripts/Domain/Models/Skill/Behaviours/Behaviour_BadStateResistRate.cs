/*
 * Adds a flat amount to a unit's bad-state resist rate, clamped to 0..1, for effects whose
 * category tags share a category with this part. Nothing happens when the state begins. Instead,
 * each OnTriggered hooks the target's BadStateResistRateHookable. When a state is given, the new
 * subscription replaces the one already kept under this part's ID, after disposing it.
 * OnBeforeStateEnd disposes whatever subscription that state still holds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using UI.Scripts.Parts;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    [DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_BadStateResistRate : ISkillBehaviourPart
    {
        public BehaviourPartID ID => _id;

        public const string JN_RATIO = "ratio";
        public const string JN_CATEGORY = "categories";
        public const char CATEGORY_SEPARATOR = '|';

        private float _ratio;
        StringTagCollection _categories;
        private readonly BehaviourPartID _id = BehaviourPartID.New();

        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];
            _ratio = args[JN_RATIO].AsFloat;
            _categories = new StringTagCollection(ParseCategoryTags(args[JN_CATEGORY].Value));
        }

        protected void Initialize(float ratio, IEnumerable<string> categoryTags)
        {
            _ratio = ratio;
            _categories = new StringTagCollection(categoryTags);
        }

        private IEnumerable<string> ParseCategoryTags(string joinedString)
        {
            return joinedString.Split(new[] {CATEGORY_SEPARATOR}, StringSplitOptions.RemoveEmptyEntries);
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            // An earlier part matches only if all of its categories are among this part's; the
            // ratios then decide through AcceptGreater, and no match leaves the outcome
            // Undecidable.
            var overlapping = this.FindSame(earlierState, x => _categories.HasAll(x._categories.GetAll()));
            if (overlapping == null) return DuplicationJudgement.Undecidable;
            return _ratio.AcceptGreater(overlapping._ratio);
        }

        // ===========
        // lifecycle
        // ===========

        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData)
        {
        }
        
        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit targetUnit,
            IPersistentState state = null)
        {
            var disposable = ProcessForUnit(processData, targetUnit, state);
            // Without a state, the new subscription is not stored anywhere, so nothing in this
            // class disposes it later.
            if (state != null)
            {
                // Disposing first keeps at most one live hook per state, so repeated triggers do
                // not add the ratio more than once.
                state.GetValue<IDisposable>(ID)?.Dispose();
                state.SetValue(ID, disposable);
            }
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, StateEndReason reason,
            ISkillEffectSet trigger = null)
        {
            var disposable = state.GetValue<IDisposable>(ID);
            if (disposable == null) return;
            disposable.Dispose();
        }

        #region process

        /// <summary>
        /// 新規付与時の効果発動処理
        /// </summary>
        /// <returns></returns>
        private IDisposable ProcessForUnit(SkillProcessData processData, CharacterUnit targetUnit, IPersistentState state = null)
        {
            return targetUnit.BadStateResistRateHookable.HookAfter(processData.EffectSet, (ev, data) =>
            {
                // 解除されていた場合は計算しない
                if (state != null && !state.IsActive) return;

                if (data.EffectSet.CategoryTags.HasAny(_categories.GetAll()))
                {
                    // Starts from the result so far, so it builds on what earlier hooks produced:
                    // 0.8 + 0.3 = 1.1 clamps to 1, and 0.2 - 0.5 = -0.3 clamps to 0.
                    var result = Mathf.Clamp(ev.Result + _ratio, 0, 1);
                    ev.OverwriteResult(result);
                }
            });
        }

        #endregion

        #region debug

        public string DebugDescription => ToString();

        #endregion
    }
}
