/*
 * Orders characters by attack, with grade, level, character ID and acquisition time comparers
 * placed after the attack comparer in the single MultipleComparer that the constructor builds and
 * every Sort call reuses.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Sorter
{
    public class AttackSorter:ISorter<Character>
    {
        readonly IComparer<Character> _comparer;

        public AttackSorter()
        {
            _comparer = new MultipleComparer<Character>(new List<IComparer<Character>>
                {
                    new Comparer.AttackComparer() ,
                    new Comparer.GradeComparer(),
                    new Comparer.LevelComparer(),
                    new Comparer.CharacterIDComparer(),
                    new Comparer.AcquisitionTimeComparer(),
                }
            );
        }

        public IOrderedEnumerable<Character> Sort(IEnumerable<Character> contentList, SortOrder sortOrder)
        {
            // Descending order applies to the combined comparison, so grade, level, ID and
            // acquisition time reverse as well; only SortOrder.Ascending keeps the comparer's own
            // direction.
            return sortOrder == SortOrder.Ascending ? contentList.OrderBy(character => character, _comparer) : contentList.OrderByDescending(character => character, _comparer);
        }
    }
}
