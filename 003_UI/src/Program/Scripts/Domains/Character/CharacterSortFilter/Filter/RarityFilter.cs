/*
 * Accepts a character when its grade value matches a selected rarity, where each rarity key
 * flagged true is cast to int and raised by NUM before comparing; with nothing selected every
 * character passes.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Interface.Filter;
using UI.Scripts.UIEnum.SortFilterType.Character;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Filter
{
    public class RarityFilter : ISpecification<Character>
    {
        readonly Dictionary<CharacterGradeType,bool> _raritySelection;
        const int NUM = 1;

        public RarityFilter(Dictionary<CharacterGradeType,bool> raritySelection)
        {
            _raritySelection = raritySelection;
        }

        public bool IsSatisfiedBy(Character content)
        {
            if (_raritySelection.All(x => !x.Value))
            {
                return true;
            }
            
            // Example: a selected key whose enum value is 2 becomes 3 and matches only a character
            // whose Grade.Value is 3.
            var rarities = _raritySelection.Where(pair => pair.Value).Select(pair => (int)pair.Key + NUM);
            return rarities.Contains(content.Spec.Grade.Value);
        }
    }
}
