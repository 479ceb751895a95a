/*
 * Default ordering for character stories. It combines the rarity, element, publish date and group
 * ID comparers, in that order, into one MultipleComparer and sorts by it.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Episode.Character.SortAndFilter.Comparer;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Episode.Character.SortAndFilter.Sorter
{
    public class DefaltSorter : ISorter<CharacterStory>
    {
        private readonly IComparer<CharacterStory> _comparer;

        public DefaltSorter()
        {
            _comparer = new MultipleComparer<CharacterStory>(new List<IComparer<CharacterStory>>
            {
                new RarityComparer(),
                new ElementComparer(),
                new PublishDateComparer(),
                new GroupIDComparer()
            });
        }

        public IOrderedEnumerable<CharacterStory> Sort(IEnumerable<CharacterStory> contentList,
            SortOrder sortOrder)
        {
            // Any order other than Ascending sorts descending. OrderByDescending inverts the whole
            // combined comparison, so every criterion in the list flips together.
            return sortOrder == SortOrder.Ascending
                ? contentList.OrderBy(character => character, _comparer)
                : contentList.OrderByDescending(character => character, _comparer);
        }
    }
}
