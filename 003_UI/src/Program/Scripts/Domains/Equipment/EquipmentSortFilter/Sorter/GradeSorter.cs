/*
 * Orders equipment by grade first, breaking ties by level, group ID and acquisition time through
 * one MultipleComparer, in either direction.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Equipment.EquipmentSortFilter.Comparer;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Sorter
{
    public class GradeSorter : ISorter<Equipment>
    {
        readonly IComparer<Equipment> _comparer;

        public GradeSorter()
        {
            // The comparer is built once per sorter and reused for every Sort call.
            _comparer = new MultipleComparer<Equipment>(new List<IComparer<Equipment>>
            {
                new GradeComparer(),
                new LevelComparer(),
                new GroupIDComparer(),
                new AcquisitionTimeComparer()
            });
        }

        public IOrderedEnumerable<Equipment> Sort(IEnumerable<Equipment> contentList, SortOrder sortOrder)
        {
            // Descending order reverses every key, so items tied on grade are also reversed by
            // level.
            return sortOrder == SortOrder.Ascending
                ? contentList.OrderBy(equipment => equipment, _comparer)
                : contentList.OrderByDescending(equipment => equipment, _comparer);
        }
    }
}
