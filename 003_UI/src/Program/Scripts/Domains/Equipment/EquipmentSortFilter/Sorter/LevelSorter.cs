using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Equipment.EquipmentSortFilter.Comparer;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Sorter
{
    public class LevelSorter : ISorter<global::Equipment>
    {
        readonly IComparer<global::Equipment> _comparer;

        public LevelSorter()
        {
            // Level comes first, with grade as the secondary key, which is the reverse of
            // GradeSorter.
            _comparer = new MultipleComparer<global::Equipment>(new List<IComparer<global::Equipment>>
            {
                new LevelComparer(),
                new GradeComparer(),
                new GroupIDComparer(),
                new AcquisitionTimeComparer()
            });
        }

        /// <summary>
        /// Descending order inverts the whole chain, so ties on level are also resolved in reversed
        /// grade order.
        /// </summary>
        public IOrderedEnumerable<global::Equipment> Sort(IEnumerable<global::Equipment> contentList, SortOrder sortOrder)
        {
            return sortOrder == SortOrder.Ascending
                ? contentList.OrderBy(equipment => equipment, _comparer)
                : contentList.OrderByDescending(equipment => equipment, _comparer);
        }
    }
}
