/*
 * Sorts characters by agility with one MultipleComparer, built in the constructor from agility,
 * grade, level, character ID and acquisition time comparers in that order, and reused for every
 * Sort call.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Sorter
{
    public class AgilitySorter:ISorter<Character>
    {
        readonly IComparer<Character> _comparer;

        public AgilitySorter()
        {
            _comparer = new MultipleComparer<Character>(new List<IComparer<Character>>
                {
                    new Comparer.AgilityComparer(),
                    new Comparer.GradeComparer(),
                    new Comparer.LevelComparer(),
                    new Comparer.CharacterIDComparer(),
                    new Comparer.AcquisitionTimeComparer(),
                }
            );
        }

        public IOrderedEnumerable<Character> Sort(IEnumerable<Character> contentList, SortOrder sortOrder)
        {
            // OrderByDescending inverts the whole combined comparison, so every key flips, not
            // only agility; any value other than Ascending sorts descending, and nothing is sorted
            // until the result is enumerated.
            return sortOrder == SortOrder.Ascending ? contentList.OrderBy(character => character, _comparer) : contentList.OrderByDescending(character => character, _comparer);
        }
    }
}
