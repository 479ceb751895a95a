/*
 * Tests one equipment against a map of EquipType to on/off flags, matching the Type of the main
 * effect master on the item's group; when no flag is true, every item passes.
 */
using System.Linq;
using Program.Scripts.Interface.Filter;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Filter
{
    /// <summary>
    /// MainEffectのタイプで絞り込みをするフィルター
    /// </summary>
    public class MainEffectTypeFilter : ISpecification<Equipment>
    {
        readonly System.Collections.Generic.Dictionary<EquipType, bool> _mainEffectTypeSelection;

        public MainEffectTypeFilter(System.Collections.Generic.Dictionary<EquipType, bool> mainEffectTypeSelection)
        {
            _mainEffectTypeSelection = mainEffectTypeSelection;
        }

        public bool IsSatisfiedBy(Equipment content)
        {
            if (_mainEffectTypeSelection.Values.All(x => !x))
            {
                return true;
            }

            var mainEffectList = _mainEffectTypeSelection.Where(pair => pair.Value)
                .Select(pair => pair.Key);
            // Group and MainEffectMaster are only dereferenced once at least one type is selected.
            return mainEffectList.Contains(content.Group.MainEffectMaster.Type);
        }
    }
}
