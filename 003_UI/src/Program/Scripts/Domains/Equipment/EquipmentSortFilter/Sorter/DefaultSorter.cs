/*
 * Builds the default equipment ordering for a given page: a page-specific first key, then grade,
 * level, group ID and acquisition time, chained into one MultipleComparer in list order. Sort
 * applies that comparer ascending or descending.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Equipment.EquipmentSortFilter.Comparer;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Sorter
{
    /// <summary>
    /// 並び順にはレアリティより優先順位の高い基準があるため、レアリティについては独立して切り出して作った
    /// </summary>
    public class DefaultSorter : ISorter<Equipment>
    {
        readonly IComparer<Equipment> _comparer;

        public DefaultSorter(EquipmentPageType type)
        {
            var comparerList = new List<IComparer<Equipment>>();
            // Page types not listed add no leading key, so grade comes first; Sale and
            // ChangeSelect lead with GradeComparer, so grade appears twice in their chain.
            switch (type)
            {
                case EquipmentPageType.EquipmentList:
                    comparerList.Add(new EquipedComparer());
                    break;
                case EquipmentPageType.EquipmentEnchanceBaseSelect:
                    comparerList.Add(new EquipedComparer());
                    break;
                case EquipmentPageType.EquipmentEnhanceMaterialSelect:
                    comparerList.Add(new EquipMaterialComaprer());
                    break;
                case EquipmentPageType.EquipmentSale:
                case EquipmentPageType.EquipmentChangeSelect:
                    comparerList.Add(new GradeComparer());
                    break;
            }

            //デフォルトはレアリティの高いものを先に
            comparerList.Add(new GradeComparer());
            comparerList.Add(new LevelComparer());
            comparerList.Add(new GroupIDComparer());
            comparerList.Add(new AcquisitionTimeComparer());
            _comparer = new MultipleComparer<Equipment>(comparerList);
        }

        public IOrderedEnumerable<Equipment> Sort(IEnumerable<Equipment> contentList, SortOrder sortOrder)
        {
            // OrderByDescending reverses the combined comparer, so every key flips, tie-breakers
            // included; the result is lazy and callers can extend it with ThenBy.
            return sortOrder == SortOrder.Ascending
                ? contentList.OrderBy(equipment => equipment, _comparer)
                : contentList.OrderByDescending(equipment => equipment, _comparer);
        }
    }
}
