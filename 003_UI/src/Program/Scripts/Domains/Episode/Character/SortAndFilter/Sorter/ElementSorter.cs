/*
 * Mana-element ordering for character stories: one MultipleComparer built from the element,
 * rarity, publish date and group ID comparers in that order, used for both sort directions.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Episode.Character.SortAndFilter.Comparer;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Episode.Character.SortAndFilter.Sorter
{
    public class ElementSorter : ISorter<CharacterStory>
    {
        private readonly IComparer<CharacterStory> _comparer;

        public ElementSorter()
        {
            _comparer = new MultipleComparer<CharacterStory>(new List<IComparer<CharacterStory>>
            {
                new ElementComparer(),
                new RarityComparer(),
                new PublishDateComparer(),
                new GroupIDComparer()
            });
        }

        public IOrderedEnumerable<CharacterStory> Sort(IEnumerable<CharacterStory> contentList, SortOrder sortOrder)
        {
            // Descending applies to the combined comparer as a whole, so the later criteria
            // reverse along with the element.
            return sortOrder == SortOrder.Ascending
                ? contentList.OrderBy(character => character, _comparer)
                : contentList.OrderByDescending(character => character, _comparer);
        }
    }
}
