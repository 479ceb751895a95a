/*
 * Orders equipment by level first, then by grade, group ID and acquisition time, using the same
 * chained comparer as GradeSorter with the first two keys swapped.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Equipment.EquipmentSortFilter.Comparer;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Sorter
{
    public class LevelSorter : ISorter<Equipment>
    {
        readonly IComparer<Equipment> _comparer;

        public LevelSorter()
        {
            // Group ID and then acquisition time separate items whose level and grade both match.
            _comparer = new MultipleComparer<Equipment>(new List<IComparer<Equipment>>
            {
                new LevelComparer(),
                new GradeComparer(),
                new GroupIDComparer(),
                new AcquisitionTimeComparer()
            });
        }

        public IOrderedEnumerable<Equipment> Sort(IEnumerable<Equipment> contentList, SortOrder sortOrder)
        {
            // Ascending picks OrderBy; any other SortOrder value sorts descending.
            return sortOrder == SortOrder.Ascending
                ? contentList.OrderBy(equipment => equipment, _comparer)
                : contentList.OrderByDescending(equipment => equipment, _comparer);
        }
    }
}
