/*
 * Tree node for one skill behaviour that registers its trigger, situation filters and effect parts
 * as child entries under string keys. UpdateChildren builds the caption and these children, and
 * the ApplyCustomize overloads derive the same keys to reach the entries registered there. Keys
 * are a fixed prefix plus the runtime class name, so the trigger has one slot and each filter or
 * part class has one slot.
 */
using System;
using System.Linq;
using BattleStage.Scripts.Debug.Skill.EffectSet;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.Edit
{
    /// <summary>
    /// 行動のノード
    /// </summary>
    [Serializable]
    public class CustomizerNode_Behaviour : CustomizerTreeNode
    {
        private const string KEY_TRIGGER = "Trigger/";

        private const string KEY_FILTERS_FORMAT = "Filters.{0}/";

        private const string KEY_PARTS_FORMAT = "Parts.{0}/";

        [Serialize]
        private string _caption;

        [Serialize]
        private string _dsecription;

        public override string Caption
        {
            get { return _caption; }
        }

        public override string Description
        {
            get { return _dsecription; }
        }

        public void UpdateChildren(int index, PrototypeSkillBehaviour behavior)
        {
            // Caption and description are cleared first, so a null behaviour leaves an empty
            // caption and no description rather than stale text.
            _caption = string.Empty;
            _dsecription = null;
            if (behavior == null)
            {
                return;
            }

            // The index is padded to three digits, e.g. index 7 gives the caption 振る舞い#007.
            _caption = $"振る舞い#{index:D3}";
            _dsecription = behavior.Description.RichText;

            //トリガー
            UpdateTrigger(behavior);

            //サーチ
            UpdateAllSituationFilters(behavior);

            //エフェクト部位
            UpdateAllEffectParts(behavior);
        }

        private void UpdateTrigger(PrototypeSkillBehaviour behavior)
        {
            if (behavior._trigger == null)
            {
                return;
            }

            SetWithoutOverride(key: KEY_TRIGGER, behavior._trigger);
        }

        private void UpdateAllSituationFilters(PrototypeSkillBehaviour behavior)
        {
            if (behavior._situationFilters.IsNullOrEmpty())
            {
                return;
            }

            // Null filters are skipped, matching the filtering in the ApplyCustomize overload for
            // filters.
            behavior._situationFilters
                .Where(x => x != null)
                .Foreach(UpdateSituationFilter);
        }

        private void UpdateSituationFilter(PrototypeSituationFilter filter)
        {
            string key = GenerateKeyFor(filter);

            SetWithoutOverride(key: key, filter);
        }

        /// <summary>
        /// Keys use the filter's runtime class name, e.g. Filters.SomeFilter/, so two filters of
        /// the same class map to the same key.
        /// </summary>
        private string GenerateKeyFor(PrototypeSituationFilter filter)
        {
            return string.Format(format: KEY_FILTERS_FORMAT
                , arg0: filter.GetType().Name);
        }

        private void UpdateAllEffectParts(PrototypeSkillBehaviour behavior)
        {
            if (behavior._effectParts.IsNullOrEmpty())
            {
                return;
            }

            behavior._effectParts
                .Where(x => x != null)
                .Foreach(UpdateEffectPart);
        }

        private void UpdateEffectPart(PrototypeSkillEffectPart part)
        {
            string key = GenerateKeyFor(part);

            SetWithoutOverride(key: key, part);
        }

        private string GenerateKeyFor(PrototypeSkillEffectPart part)
        {
            return string.Format(format: KEY_PARTS_FORMAT
                , arg0: part.GetType().Name);
        }

        public PrototypeEffectTrigger ApplyCustomize(PrototypeEffectTrigger trigger)
        {
            return ApplyCustomize(key: KEY_TRIGGER, trigger);
        }

        /// <summary>
        /// Returns a lazy sequence, so keys are built and lookups made only when the result is
        /// enumerated. Null elements are dropped, and a null array throws ArgumentNullException
        /// from Where.
        /// </summary>
        public System.Collections.Generic.IEnumerable<PrototypeSituationFilter> ApplyCustomize(PrototypeSituationFilter[] filters)
        {
            return filters
                .Where(x => x != null)
                .Select(x => ApplyCustomize(key: GenerateKeyFor(x), x));
        }

        public System.Collections.Generic.IEnumerable<PrototypeSkillEffectPart> ApplyCustomize(PrototypeSkillEffectPart[] parts)
        {
            return parts
                .Where(x => x != null)
                .Select(x => ApplyCustomize(key: GenerateKeyFor(x), x));
        }
    }
}
