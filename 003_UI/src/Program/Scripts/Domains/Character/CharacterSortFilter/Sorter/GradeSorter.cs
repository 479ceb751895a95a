/*
 * Sorts characters by grade with a MultipleComparer of grade, level, character ID and acquisition
 * time comparers; the grade comparer comes first here rather than after a stat comparer.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Sorter
{
    public class GradeSorter:ISorter<Character>
    {
        readonly IComparer<Character> _comparer;

        public GradeSorter()
        {
            _comparer = new MultipleComparer<Character>(new List<IComparer<Character>>
                {
                    new Comparer.GradeComparer() ,
                    new Comparer.LevelComparer(),
                    new Comparer.CharacterIDComparer(),
                    new Comparer.AcquisitionTimeComparer(),
                }
            );
        }

        public IOrderedEnumerable<Character> Sort(IEnumerable<Character> contentList, SortOrder sortOrder)
        {
            // Any SortOrder other than Ascending goes to OrderByDescending, which reverses all
            // four keys at once.
            return sortOrder == SortOrder.Ascending ? contentList.OrderBy(character => character, _comparer) : contentList.OrderByDescending(character => character, _comparer);
        }
    }
}
