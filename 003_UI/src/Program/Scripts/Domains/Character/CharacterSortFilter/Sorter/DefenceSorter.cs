/*
 * Sorts characters by defence using one MultipleComparer, created in the constructor, that lists
 * defence, grade, level, character ID and acquisition time comparers in that order.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Sorter
{
    public class DefenceSorter : ISorter<Character>
    {
        readonly IComparer<Character> _comparer;
        private IEnumerable<Character> _characterDataList;

        public DefenceSorter()
        {
            _comparer = new MultipleComparer<Character>(new List<IComparer<Character>>
                {
                    new Comparer.DefenceComparer() ,
                    new Comparer.GradeComparer(),
                    new Comparer.LevelComparer(),
                    new Comparer.CharacterIDComparer(),
                    new Comparer.AcquisitionTimeComparer(),
                }
            );
        }

        public IOrderedEnumerable<Character> Sort(IEnumerable<Character> contentList, SortOrder sortOrder)
        {
            // The comparer is used as is for Ascending and reversed for every other SortOrder,
            // which flips all five keys together; the returned IOrderedEnumerable is lazy, so the
            // input is read only when it is enumerated.
            return sortOrder == SortOrder.Ascending ? contentList.OrderBy(character => character, _comparer) : contentList.OrderByDescending(character => character, _comparer);
        }
    }
}
