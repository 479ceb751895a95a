/*
 * Builds the large item list. Each Item becomes an ItemNodeViewModel, and the nodes are ordered by
 * resource ID, with items that share a resource ID ordered by expiry.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Program.Scripts.Domains.Item;
using UI.Scripts.Interfaces.Item;

namespace UI.Scripts.PageViewModels.Item
{
    /// <summary>
    /// アイテムリスト ViewModel
    /// </summary>
    public class ItemListViewModel : IItemListViewModel
    {
        public ReadOnlyCollection<IItemListNodeLargeViewModel> ItemList { get; }

        public ItemListViewModel(List<Program.Scripts.Domains.Item.Item> itemList)
        {
            ItemList = CreateHavingItemList(itemList).AsReadOnly();
        }

        /// <summary>
        /// 所持アイテム リストの作成
        /// </summary>
        /// <param name="havingItems"></param>
        /// <returns></returns>
        private List<IItemListNodeLargeViewModel> CreateHavingItemList(List<Program.Scripts.Domains.Item.Item> havingItems)
        {
            var havingItemNodes = new List<IItemListNodeLargeViewModel>();
            
            foreach (var havingItem in havingItems)
            {
                havingItemNodes.Add(new ItemNodeViewModel(havingItem));
            }
            return Sort(havingItemNodes.AsReadOnly());
        }

        /// <summary>
        /// アイテムの並び順のルール
        /// ①リソースIDの順
        /// ②同じリソースIDの中では期限の順
        /// </summary>
        /// <param name="havingItemNodes"></param>
        /// <returns></returns>
        private List<IItemListNodeLargeViewModel> Sort(
            ReadOnlyCollection<IItemListNodeLargeViewModel> havingItemNodes)
        {
            // Grouping and then ordering by Ticks sorts by expiry first. The final OrderBy is
            // stable, so it sorts by ResourceID while keeping that expiry order among equal IDs.
            // Example with T1 < T2 < T3: ("0002", T2), ("0001", T3), ("0002", T1) gives 0001/T3,
            // 0002/T1, 0002/T2. ResourceID values are compared as strings.
            return havingItemNodes
                .GroupBy(x => x.ExpirationDate) // 時間でグループ化
                .OrderBy(z => z.Key.Ticks) //グループを時間順に並び変える
                .SelectMany(v => v)
                .OrderBy(i => i.ResourceID)
                //リソースIDの順で並び替える
                .ToList();
        }
    }
}
