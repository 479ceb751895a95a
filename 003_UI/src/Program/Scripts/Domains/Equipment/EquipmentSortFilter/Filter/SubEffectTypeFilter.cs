/*
 * Tests one equipment against a map of EquipRandomSubFilterType to on/off flags, matching the
 * EffectParameterType of its sub effect; when no flag is true, there is no restriction.
 */
using System.Linq;
using Program.Scripts.Domains.Equipment.SortFilterTypes;
using Program.Scripts.Interface.Filter;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Filter
{
    /// <summary>
    /// SubEffectのタイプを絞り込みをするフィルター
    /// </summary>
    public class SubEffectTypeFilter : ISpecification<Equipment>
    {
        readonly System.Collections.Generic.Dictionary<EquipRandomSubFilterType, bool> _subEffectTypeSelection;

        public SubEffectTypeFilter(System.Collections.Generic.Dictionary<EquipRandomSubFilterType, bool> subEffectTypeSelection)
        {
            _subEffectTypeSelection = subEffectTypeSelection;
        }

        public bool IsSatisfiedBy(Equipment content)
        {
            // All() is also true on an empty map, so an empty selection passes every item.
            if (_subEffectTypeSelection.Values.All(x => !x))
            {
                return true;
            }

            var subEffectList = _subEffectTypeSelection.Where(pair => pair.Value)
                .Select(pair => pair.Key);
            // Effects.Sub is read only when some flag is true.
            return subEffectList.Contains(content.Effects.Sub.EffectParameterType);
        }
    }
}
