/*
 * Orders characters by HP, passing HP, grade, level, character ID and acquisition time comparers
 * in that order to a MultipleComparer that is built once and shared by every Sort call on this
 * instance.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Sorter
{
    public class HpSorter:ISorter<Character>
    {
        readonly IComparer<Character> _comparer;

        public HpSorter()
        {
            _comparer = new MultipleComparer<Character>(new List<IComparer<Character>>
                {
                    new Comparer.HpComparer() ,
                    new Comparer.GradeComparer(),
                    new Comparer.LevelComparer(),
                    new Comparer.CharacterIDComparer(),
                    new Comparer.AcquisitionTimeComparer(),
                }
            );
        }

        public IOrderedEnumerable<Character> Sort(IEnumerable<Character> contentList, SortOrder sortOrder)
        {
            // Sorting waits until the result is enumerated, and descending order inverts the full
            // comparison rather than just HP.
            return sortOrder == SortOrder.Ascending ? contentList.OrderBy(character => character, _comparer) : contentList.OrderByDescending(character => character, _comparer);
        }
    }
}
