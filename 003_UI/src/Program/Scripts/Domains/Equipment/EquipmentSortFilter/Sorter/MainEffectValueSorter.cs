/*
 * Orders equipment by main effect type and then by main effect value, with grade, group ID and
 * acquisition time breaking any remaining ties, so values are compared within groups of the same
 * effect type.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Equipment.EquipmentSortFilter.Comparer;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Sorter
{
    public class MainEffectValueSorter : ISorter<Equipment>
    {
        readonly IComparer<Equipment> _comparer;

        public MainEffectValueSorter()
        {
            // Unlike the grade and level sorters, this chain has no level key.
            _comparer = new MultipleComparer<Equipment>(new List<IComparer<Equipment>>
            {
                new MainEffectTypeComparer(),
                new MainEffectValueComparer(),
                new GradeComparer(),
                new GroupIDComparer(),
                new AcquisitionTimeComparer()
            });
        }

        public IOrderedEnumerable<Equipment> Sort(IEnumerable<Equipment> contentList, SortOrder sortOrder)
        {
            return sortOrder == SortOrder.Ascending
                ? contentList.OrderBy(equipment => equipment, _comparer)
                : contentList.OrderByDescending(equipment => equipment, _comparer);
        }
    }
}
