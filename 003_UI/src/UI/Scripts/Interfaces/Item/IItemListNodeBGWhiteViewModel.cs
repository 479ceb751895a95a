using UI.Scripts.Interfaces.Common;
using System;

namespace UI.Scripts.Interfaces.Item
{
    /// <summary>
    /// One item row in the white background list.
    /// </summary>
    public interface IItemListNodeBGWhiteViewModel
    {
        /// <summary> 画像のResourceID </summary>
        string ResourceID { get; }
        /// <summary> アイテムの名前 </summary>
        string Name { get; }
        /// <summary> アイテムの数量(アイテムの上限であって、所持数ではない) </summary>
        uint ItemCount { get; }
        /// <summary> アイテムの詳細 </summary>
        string Detail { get; }
        /// <summary> 有効期限を使用するか? </summary>
        bool UseExpirationDate { get; }
        /// <summary> アイテムの有効期限 </summary>
        DateTime ExpirationDate { get; }
        /// <summary> ItemのId </summary>
        int ItemId { get; }
        /// <summary>
        /// The domain item behind this row.
        /// </summary>
        Program.Scripts.Domains.Item.Item Item { get; }
        ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; }
    }
}
