/*
 * Immutable sort setting for the character story list: a sort order plus a sort type. The
 * constructor picks the sorter once and Apply uses it. WithSortOrder changes the order by
 * returning a new setting rather than changing this one.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.Episode.Character.SortAndFilter.Sorter;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Episode.Character.SortAndFilter
{
    public class EpisodeCharacterSortAndFilter
    {
        private readonly ISorter<CharacterStory> _sorter;

        /// <summary>
        /// Builds a new instance on each access, descending with the default sort type.
        /// </summary>
        public static EpisodeCharacterSortAndFilter Default =>
            new(
                SortOrder.Descending,
                EpisodeSortType.Default);

        public EpisodeCharacterSortAndFilter(SortOrder order, EpisodeSortType sortType)
        {
            SortOrder = order;
            SortType = sortType;
            _sorter = GetSorter(sortType);
        }

        public SortOrder SortOrder { get; }
        public EpisodeSortType SortType { get; }

        private ISorter<CharacterStory> GetSorter(EpisodeSortType sortType)
        {
            // Any sort type without a case throws here, so an unsupported value fails at
            // construction rather than at sort time.
            return sortType switch
            {
                EpisodeSortType.Default => new DefaltSorter(),
                EpisodeSortType.CharacterName => new NameSorter(),
                EpisodeSortType.Mana => new ElementSorter(),
                EpisodeSortType.Unread => new UnreadSorter(),

                _ => throw new InvalidOperationException("不正なソートの種別が指定されました sortType = " + sortType)
            };
        }

        public EpisodeCharacterSortAndFilter WithSortOrder(SortOrder sortOrder)
        {
            return new EpisodeCharacterSortAndFilter(sortOrder, SortType);
        }

        /// <summary>
        /// Sorting is deferred, as with any LINQ ordering: the input is read only when the result
        /// is enumerated.
        /// </summary>
        public IEnumerable<CharacterStory> Apply(IEnumerable<CharacterStory> allContentList)
        {
            return _sorter.Sort(allContentList, SortOrder);
        }
    }
}
