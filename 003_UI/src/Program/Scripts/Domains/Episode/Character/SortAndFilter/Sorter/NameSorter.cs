/*
 * Name ordering for character stories through a MultipleComparer of the name, publish date and
 * group ID comparers, in that order. Unlike the other sorters, it leaves rarity out.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Episode.Character.SortAndFilter.Comparer;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Episode.Character.SortAndFilter.Sorter
{
    public class NameSorter : ISorter<CharacterStory>
    {
        private readonly IComparer<CharacterStory> _comparer;

        public NameSorter()
        {
            _comparer = new MultipleComparer<CharacterStory>(new List<IComparer<CharacterStory>>
            {
                new NameComparer(),
                new PublishDateComparer(),
                new GroupIDComparer()
            });
        }

        public IOrderedEnumerable<CharacterStory> Sort(IEnumerable<CharacterStory> contentList, SortOrder sortOrder)
        {
            // LINQ ordering is stable, so stories the combined comparer reports as equal keep
            // their input order in either direction.
            return sortOrder == SortOrder.Ascending
                ? contentList.OrderBy(character => character, _comparer)
                : contentList.OrderByDescending(character => character, _comparer);
        }
    }
}
