/*
 * Builds the default ordering for enhancement contexts: the same page-specific first key as
 * DefaultSorter, then grade, main effect type, level, group ID and acquisition time, chained into
 * one MultipleComparer. It differs from DefaultSorter only in the MainEffectTypeComparer placed
 * after grade.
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
    /// 装備品の強化用並び替えデフォルト
    /// 装備品リスト並び順（出現位置、装備中）
    /// レアリティ高い順
    /// MainEffectType順
    /// 最大レベル高い順
    /// IDの順 -> デバッグなどで同じ名前のデータがあったとき用
    /// 取得時間の順 -> 強化ウィンドウの制約でDefaultSorterの代わりで使う
    /// </summary>
    public class DefaultSorterForEnhanceMaterial : ISorter<Equipment>
    {
        readonly IComparer<Equipment> _comparer;

        public DefaultSorterForEnhanceMaterial(EquipmentPageType type)
        {
            var comparerList = new List<IComparer<Equipment>>();
            // Enhance material selection leads with EquipMaterialComaprer, and both the list page
            // and the enhance-base page lead with EquipedComparer; unlisted page types start
            // directly at grade.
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

            comparerList.Add(new GradeComparer());
            // Items with equal grade are ordered by main effect type before level is consulted.
            comparerList.Add(new MainEffectTypeComparer());
            comparerList.Add(new LevelComparer());
            comparerList.Add(new GroupIDComparer());
            comparerList.Add(new AcquisitionTimeComparer());
            _comparer = new MultipleComparer<Equipment>(comparerList);
        }

        public IOrderedEnumerable<Equipment> Sort(IEnumerable<Equipment> contentList, SortOrder sortOrder)
        {
            // Descending reverses every key of the chain at once, not only the first; any value
            // other than Ascending takes this branch.
            return sortOrder == SortOrder.Ascending
                ? contentList.OrderBy(equipment => equipment, _comparer)
                : contentList.OrderByDescending(equipment => equipment, _comparer);
        }
    }
}
