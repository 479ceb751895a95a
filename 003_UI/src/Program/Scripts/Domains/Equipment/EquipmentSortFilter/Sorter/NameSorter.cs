using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Equipment.EquipmentSortFilter.Comparer;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Sorter
{
    public class NameSorter : ISorter<global::Equipment>
    {
        readonly IComparer<global::Equipment> _comparer;

        public NameSorter()
        {
            // Items with equal names are next told apart by random effect ID, before grade and
            // level are considered.
            _comparer = new MultipleComparer<global::Equipment>(new List<IComparer<global::Equipment>>
            {
                new NameComparer(),
                new RandomEffectIDComparer(),
                new GradeComparer(),
                new LevelComparer(),
                new GroupIDComparer(),
                new AcquisitionTimeComparer()
            });
        }

        /// <summary>
        /// Descending order reverses the name order and every tie-break step after it.
        /// </summary>
        public IOrderedEnumerable<global::Equipment> Sort(IEnumerable<global::Equipment> contentList, SortOrder sortOrder)
        {
            return sortOrder == SortOrder.Ascending
                ? contentList.OrderBy(equipment => equipment, _comparer)
                : contentList.OrderByDescending(equipment => equipment, _comparer);
        }
    }
}
