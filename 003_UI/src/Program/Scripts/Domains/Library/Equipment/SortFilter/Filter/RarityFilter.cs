/*
 * Passes an equipment library entry when its group's rarity value equals the integer value of a
 * selected rarity option; with nothing selected, every entry passes. Each option is cast to int,
 * so its numeric value must match the stored rarity numbers.
 */
using System.Collections.Generic;
using System.Linq;

namespace Program.Scripts.Domains.Library.Equipment.SortFilter.Filter
{
    public class RarityFilter : IEntityFilter<EquipmentLibraryContent>
    {
        private readonly Dictionary<RarityFilterType, bool> _raritySelection;

        public RarityFilter(Dictionary<RarityFilterType, bool> raritySelection)
        {
            _raritySelection = raritySelection;
        }

        public bool IsSatisfiedBy(EquipmentLibraryContent content)
        {
            if (_raritySelection.All(x => !x.Value)) return true;

            var rarities = _raritySelection.Where(pair => pair.Value).Select(pair => (int)pair.Key);
            return rarities.Contains(content.EquipmentGroup.Rarity.Value);
        }
    }
}
