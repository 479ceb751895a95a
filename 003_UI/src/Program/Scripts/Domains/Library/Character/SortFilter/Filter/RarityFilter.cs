/*
 * Passes a character library entry when its MinGrade equals the integer value of a selected rarity
 * option; with nothing selected, every entry passes. Because each option is cast to int, its
 * numeric value must match the grade numbers.
 */
using System.Collections.Generic;
using System.Linq;

namespace Program.Scripts.Domains.Library.Character.SortFilter.Filter
{
    public class RarityFilter : IEntityFilter<CharacterLibraryContent>
    {
        private readonly Dictionary<RarityFilterType, bool> _raritySelection;

        public RarityFilter(Dictionary<RarityFilterType, bool> raritySelection)
        {
            _raritySelection = raritySelection;
        }

        public bool IsSatisfiedBy(CharacterLibraryContent content)
        {
            if (_raritySelection.All(x => !x.Value)) return true;

            var rarities = _raritySelection.Where(pair => pair.Value).Select(pair => (int)pair.Key);
            return rarities.Contains(content.MinGrade);
        }
    }
}
