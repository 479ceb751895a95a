/*
 * Passes an equipment library entry when its main effect type equals one of the types switched on
 * in the selection map. With nothing selected, or an empty map, every entry passes.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Equipment;

namespace Program.Scripts.Domains.Library.Equipment.SortFilter.Filter
{
    public class MainEffectTypeFilter : IEntityFilter<EquipmentLibraryContent>
    {
        private readonly Dictionary<EquipType, bool> _mainEffectTypeSelection;

        public MainEffectTypeFilter(Dictionary<EquipType, bool> mainEffectTypeSelection)
        {
            _mainEffectTypeSelection = mainEffectTypeSelection;
        }

        public bool IsSatisfiedBy(EquipmentLibraryContent content)
        {
            if (_mainEffectTypeSelection.All(x => !x.Value)) return true;

            var equipTypes = _mainEffectTypeSelection.Where(pair => pair.Value).Select(pair => pair.Key);

            // The loop returns at the first selected type that equals the entry's main effect
            // type. If none match, the entry is excluded.
            foreach (var equipType in equipTypes)
            {
                if (content.EquipmentGroup.MainEffectMaster.Type.Equals(equipType))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
