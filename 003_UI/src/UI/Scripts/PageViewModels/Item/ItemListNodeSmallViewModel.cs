using UI.Scripts.Interfaces.Item;

namespace UI.Scripts.PageViewModels.Item
{
	/// <summary>
	/// アイテム画面 ホーム部分のアイテムリストのノードのビューモデル
	/// </summary>
	public class ItemListNodeSmallViewModel :IItemListNodeSmallViewModel
	{
		/// <summary>
		/// Holds the item by reference, so every property reads the item's current values.
		/// </summary>
		public ItemListNodeSmallViewModel(Program.Scripts.Domains.Item.Item item)
		{
			Item = item;
		}

		/// <summary>
		/// アイテムのアイコンのリソースID
		/// </summary>
		public string IconID => Item.ResourceID;

		/// <summary>
		/// 名前
		/// </summary>
		public string Name => Item.Name;

		/// <summary>
		/// アイテムの個数
		/// </summary>
		public uint ItemCount => Item.Count;

		/// <summary>
		/// 詳細
		/// </summary>
		public string Detail => Item.Description;
		
		/// <summary>
		/// アイテム
		/// </summary>
		public Program.Scripts.Domains.Item.Item Item { get; }
	}
}
