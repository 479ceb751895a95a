/*
 * Adapts an item and a received count into the result and thumbnail view models, returning itself
 * as the thumbnail and reading resource ID, name and description from the item. It is not
 * touchable, its handlers do nothing, and its rarity is None.
 */
namespace UI.Scripts.PageViewModels.Common
{
	using BattleStage.Scripts.Domain.Item;
	using Program.Scripts.Domains.Item;
	using UI.Scripts.Interfaces.Common;

	public class ReceiveResultItemViewModel : IResultItemViewModel, ICommonItemThumbnailViewModel
	{
	    private readonly Item _item;
		public ReceiveResultItemViewModel(Item item, int gotCount)
		{
			_item = item;
			this.GotCount = gotCount;
		}
		public ICommonItemThumbnailViewModel ThumbnailViewModel{ get { return this; } }

		public string ResourceID{ get { return _item.ResourceID; } }

		public bool IsTouchable{ get { return false; } }
		public void OnClick()
		{
			return;
		}
		public void OnLongPress()
		{
			return;
		}
		public DropItemRarity Rarity{ get { return DropItemRarity.None; } }

		public string ItemName{ get { return this._item.Name; } }

		public int GotCount { get; }

		public string Description{ get { return this._item.Description; } }
	}
}
