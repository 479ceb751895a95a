/*
 * Builds the white-background item list. Each Item becomes an ItemNodeBGWhiteViewModel, and the
 * nodes are ordered so dated items come first by expiry date and undated ones after, with item ID
 * order inside each date.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UI.Scripts.Interfaces.Item;

namespace UI.Scripts.PageViewModels.Item
{
    /// <summary>
    /// アイテム画面 アイテム一覧部分の背景が白のノードのビューモデル
    /// </summary>
    public class ItemListBGWhiteViewModel : IItemListBGWhiteViewModel
    {
        public ReadOnlyCollection<IItemListNodeBGWhiteViewModel> ItemList { get; }

        public ItemListBGWhiteViewModel(List<Program.Scripts.Domains.Item.Item> itemList)
        {
            ItemList = CreateHavingItemList(itemList).AsReadOnly();
        }

        private List<IItemListNodeBGWhiteViewModel> CreateHavingItemList(List<Program.Scripts.Domains.Item.Item> havingItems)
        {
            var havingItemNodes = new List<IItemListNodeBGWhiteViewModel>();
            havingItems.ToList().ForEach(item =>
            {
                havingItemNodes.Add(new ItemNodeBGWhiteViewModel(item));
            });
            return Sort(havingItemNodes.AsReadOnly());
        }
        
        
        /// <summary>
        /// アイテムの並び順のルール
        /// ①期限があるものを期限の順
        /// ②期限がないもの
        /// ③同じ期限の中ではIDの順
        /// </summary>
        /// <param name="havingItemNodes"></param>
        /// <returns></returns>
        private List<IItemListNodeBGWhiteViewModel> Sort(
            ReadOnlyCollection<IItemListNodeBGWhiteViewModel> havingItemNodes)
        {
            // OrderBy on a bool puts false before true, so groups keyed DateTime.MinValue move to
            // the end. Example with T1 < T2: items (ID 3, T2), (ID 1, none), (ID 2, T1) come out
            // as ID 2, ID 3, ID 1. A DateTime.MaxValue date counts as dated here, so it lands last
            // among the dated groups.
            return havingItemNodes
                // 時間でグループ化
                .GroupBy(x => x.ExpirationDate)
                //時間がない「DateTime.MinValue」のDateTimeを持つGroupを後ろに並び変える
                .OrderBy(y => y.Key == null || y.Key == System.DateTime.MinValue)
                //グループを時間順に並び変える
                .ThenBy(z => z.Key)
                //アイテム時間ごとにIDの小さい順で並び替える
                .SelectMany(v => v.OrderBy(i => i.ItemId))
                .ToList();
        }
    }
}
