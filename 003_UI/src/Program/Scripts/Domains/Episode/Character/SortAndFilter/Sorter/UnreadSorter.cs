/*
 * Unread-first ordering for character stories: a MultipleComparer of the unread, rarity, publish
 * date and group ID comparers in that order, with the direction chosen on each call.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Episode.Character.SortAndFilter.Comparer;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Episode.Character.SortAndFilter.Sorter
{
    public class UnreadSorter : ISorter<CharacterStory>
    {
        private readonly IComparer<CharacterStory> _comparer;

        public UnreadSorter()
        {
            _comparer = new MultipleComparer<CharacterStory>(new List<IComparer<CharacterStory>>
            {
                new UnreadComparer(),
                new RarityComparer(),
                new PublishDateComparer(),
                new GroupIDComparer()
            });
        }

        public IOrderedEnumerable<CharacterStory> Sort(IEnumerable<CharacterStory> contentList, SortOrder sortOrder)
        {
            // UnreadComparer ranks unread stories higher, so descending puts stories with released
            // unread episodes at the top and ascending puts them at the bottom.
            return sortOrder == SortOrder.Ascending
                ? contentList.OrderBy(character => character, _comparer)
                : contentList.OrderByDescending(character => character, _comparer);
        }
    }
}
