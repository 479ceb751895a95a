/*
 * Sorts characters by level with a MultipleComparer that lists the level comparer first and grade
 * second, the reverse of the grade-first sorters, followed by character ID and acquisition time.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Sorter
{
    public class LevelSorter : ISorter<Character>
    {
        private IEnumerable<Character> _characterDataList;
        readonly IComparer<Character> _comparer;

        public LevelSorter()
        {
            _comparer = new MultipleComparer<Character>(new List<IComparer<Character>>
                {
                    new Comparer.LevelComparer() ,
                    new Comparer.GradeComparer(),
                    new Comparer.CharacterIDComparer(),
                    new Comparer.AcquisitionTimeComparer(),
                }
            );
        }

        public IOrderedEnumerable<Character> Sort(IEnumerable<Character> contentList, SortOrder sortOrder)
        {
            // Only SortOrder.Ascending keeps the comparer's direction; any other value reverses it
            // for every key, and no work is done until the result is enumerated.
            return sortOrder == SortOrder.Ascending ? contentList.OrderBy(character => character, _comparer) : contentList.OrderByDescending(character => character, _comparer);
        }
    }
}
