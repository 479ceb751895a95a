/*
 * Raises or lowers one unit's bad-state affect rate for effects whose category tags match this
 * part's categories, for as long as its persistent state lasts. Initialize reads a ratio and a
 * '|'-joined category list from the JSON arguments. OnBeginState subscribes a hook on the shared
 * BattleFormulas instance and stores the subscription in the state under this part's ID.
 * OnBeforeStateEnd later fetches that subscription from the same state and disposes it.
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
    public class Behaviour_BadStateAffectRate : ISkillBehaviourPart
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
            // Splits on the separator and drops empty pieces, so "a||b|" yields a and b, and an
            // empty string yields no tags at all.
            return joinedString.Split(new[] {CATEGORY_SEPARATOR}, StringSplitOptions.RemoveEmptyEntries);
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            // An earlier part of this kind counts as the same only when this part's categories
            // include every category of the earlier one; if there is none the outcome is
            // Undecidable, otherwise the two ratios decide through AcceptGreater.
            var overlapping = this.FindSame(earlierState, x => _categories.HasAll(x._categories.GetAll()));
            if (overlapping == null) return DuplicationJudgement.Undecidable;
            return _ratio.AcceptGreater(overlapping._ratio);
        }

        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData)
        {
            var disposable = BattleFormulas.Instance.BadSgateAddectRateHookable.HookAfter(processData.EffectSet, (ev, unit, data) =>
            {
                // The hook sits on a shared formula and sees every unit, so this check limits it
                // to the target.
                if (unit.UnitID != target.UnitID) return;
                if (!state.IsActive) return;

                if (data.EffectSet.CategoryTags.HasAny(_categories.GetAll()))
                {
                    // Built from the unit's own status rate rather than from the event's current
                    // result, and the factor never drops below zero: rate 0.5 with ratio -0.3
                    // gives 0.5 × 0.7 = 0.35, while ratio -1.5 gives 0.
                    var result = (unit.Status.BadStateAffectRate) * Mathf.Max(0, 1 + _ratio);
                    ev.OverwriteResult(result);
                }
            });

            state.SetValue(ID, disposable);
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit targetUnit, IPersistentState state = null)
        {
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, StateEndReason reason,
            ISkillEffectSet trigger = null)
        {
            var disposable = state.GetValue<IDisposable>(ID);
            if (disposable == null) return;
            disposable.Dispose();
        }

        #region debug

        public string DebugDescription => ToString();

        #endregion
    }
}
