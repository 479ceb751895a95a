using System;

namespace UI.Scripts.Interfaces.Item
{
    /// <summary>
    /// One large item row; the Use flags say whether the count and expiry are shown.
    /// </summary>
    public interface IItemListNodeLargeViewModel
    {
        /// <summary> 画像のResourceID </summary>
        string ResourceID { get; }
        /// <summary> アイテムの名前 </summary>
        string Name { get; }
        /// <summary> アイテムの数量を使用するか? </summary>
        bool UseItemCount { get; }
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
    }
}
