/*
 * Orders characters by name, handing name, evolution group, grade, character ID and acquisition
 * time comparers to one MultipleComparer. It is the only sorter here that uses an evolution group
 * comparer, and it has no level comparer.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Sorter
{
    public class NameSorter:ISorter<Character>
    {
        readonly IComparer<Character> _comparer;

        public NameSorter()
        {
            _comparer = new MultipleComparer<Character>(new List<IComparer<Character>>
                {
                    new Comparer.NameComparer() ,
                    new Comparer.EvolutionGroupComparer() ,
                    new Comparer.GradeComparer(),
                    new Comparer.CharacterIDComparer(),
                    new Comparer.AcquisitionTimeComparer(),
                }
            );
        }

        public IOrderedEnumerable<Character> Sort(IEnumerable<Character> contentList, SortOrder sortOrder)
        {
            // OrderByDescending reverses the combined comparison, so a descending name sort also
            // reverses evolution group and every later key.
            return sortOrder == SortOrder.Ascending ? contentList.OrderBy(character => character, _comparer) : contentList.OrderByDescending(character => character, _comparer);
        }
    }
}
