namespace UI.Scripts.Interfaces.Item
{
    /// <summary>
    /// One compact item row.
    /// </summary>
    public interface IItemListNodeSmallViewModel
    {
        /// <summary> 画像のResourceID </summary>
        string IconID { get; }
        /// <summary> アイテムの名前 </summary>
        string Name { get; }
        /// <summary> アイテムの数量 </summary>
        uint ItemCount { get; }
        /// <summary> アイテムの詳細 </summary>
        string Detail { get; }
    }
}
