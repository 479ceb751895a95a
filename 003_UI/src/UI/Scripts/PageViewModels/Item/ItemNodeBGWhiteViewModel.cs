/*
 * Adapts one Item to a row of the white-background item list. The name, count, description, ID and
 * end date are passed straight through, and a non-touchable thumbnail is built from the item's
 * resource ID.
 */
using System;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Item;

namespace UI.Scripts.PageViewModels.Item
{
    /// <summary>
    /// アイテム画面 アイテム一覧部分の背面白色のアイテムリストのノードのビューモデル
    /// </summary>
    public class ItemNodeBGWhiteViewModel : IItemListNodeBGWhiteViewModel, ICommonItemThumbnailViewModel
    {
        private readonly Program.Scripts.Domains.Item.Item _item;
        
        public ItemNodeBGWhiteViewModel(Program.Scripts.Domains.Item.Item item)
        {
            _item = item;
            // The thumbnail view model is created once, from the resource ID read at construction.
            CommonItemThumbnailViewModel = new ItemThumbnailViewModel(_item.ResourceID);
        }
        public string ResourceID => _item.ResourceID;
        public ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; }

        // タッチ処理なし
        public bool IsTouchable => false;
        /// <summary>
        /// 名前
        /// </summary>
        public string Name => _item.Name;
        
        /// <summary>
        /// アイテムの個数
        /// </summary>
        public uint ItemCount => _item.Count;

        /// <summary>
        /// 詳細
        /// </summary>
        public string Detail => _item.Description;

        /// <summary>
        /// 期限の表示ON／OFF
        /// </summary>
        public bool UseExpirationDate
        {
            get
            {
                // DateTime.MinValue and DateTime.MaxValue both mean no expiry, so an item with
                // either end date hides the expiry display; any other date is shown.
                if (_item.EndDate ==  DateTime.MaxValue || _item.EndDate == DateTime.MinValue)
                {
                    // EndDateが規定値なら期限を表示しない
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 期限
        /// </summary>
        public DateTime ExpirationDate => _item.EndDate;
        
        /// <summary>
        /// アイテムID
        /// </summary>
        public int ItemId => _item.ID;
        
        /// <summary>
        /// アイテム
        /// </summary>
        public Program.Scripts.Domains.Item.Item Item => _item;

        /// <summary>
        /// Click and long press do nothing for these rows, in line with IsTouchable returning
        /// false.
        /// </summary>
        public void OnClick()
        {
        }

        public void OnLongPress()
        {
        }
    }
}
