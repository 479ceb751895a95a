/*
 * Tests one equipment against a map of EquipRandomSubFilterType to on/off flags, matching the
 * EffectParameterType of its random effect; the same key type drives SubEffectTypeFilter, which
 * reads the sub effect instead.
 */
using System.Linq;
using Program.Scripts.Domains.Equipment.SortFilterTypes;
using Program.Scripts.Interface.Filter;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Filter
{
    /// <summary>
    /// ランダム効果EffectのタイプをフィルターするFilter
    /// </summary>
    public class RandomEffectTypeFilter : ISpecification<Equipment>
    {
        readonly System.Collections.Generic.Dictionary<EquipRandomSubFilterType, bool> _subEffectTypeSelection;

        public RandomEffectTypeFilter(System.Collections.Generic.Dictionary<EquipRandomSubFilterType, bool> subEffectTypeSelection)
        {
            // Keeps the caller's dictionary reference rather than a copy, so flags the caller
            // changes later affect later checks.
            _subEffectTypeSelection = subEffectTypeSelection;
        }

        public bool IsSatisfiedBy(Equipment content)
        {
            if (_subEffectTypeSelection.Values.All(x => !x))
            {
                return true;
            }

            var subEffectList = _subEffectTypeSelection.Where(pair => pair.Value)
                .Select(pair => pair.Key);
            return subEffectList.Contains(content.Effects.Random.EffectParameterType);
        }
    }
}
