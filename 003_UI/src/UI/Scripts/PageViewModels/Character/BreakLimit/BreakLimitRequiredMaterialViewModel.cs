/*
 * Holds one break-limit material: the item it needs, how many are consumed and how many the player
 * holds. It also serves as its own non-interactive item thumbnail, with every value fixed at
 * construction.
 */
using Program.Scripts.Domains.Character.BreakLimit;
using UI.Scripts.Interfaces.Character.BreakLimit;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.PageViewModels.Character.BreakLimit
{
	using Item = Program.Scripts.Domains.Item.Item;
	public class BreakLimitRequiredMaterialViewModel : IBreakLimitRequiredMaterialViewModel, ICommonItemThumbnailViewModel
	{
		public BreakLimitRequiredMaterialViewModel(
			BreakLimitItem requireItem,
			Item hasMaterial)
		{
			ResourceID = requireItem.ResourceID;
			RequiedMaterialAmount = requireItem.ConsumeCount;
			// A null held item counts as zero held; otherwise the item count is cast to int.
			HasMaterialAmount = hasMaterial == null ? 0 : (int)hasMaterial.Count;
		}

		/// <summary>
		/// Returns the object itself, since it also implements the item thumbnail interface.
		/// </summary>
		public ICommonItemThumbnailViewModel MaterialThumbnailParam => this;
		public int RequiedMaterialAmount { get; }
		public int HasMaterialAmount { get; }
		public string ResourceID { get; }
		public bool IsTouchable => false;
		public void OnClick()
		{
		}
		public void OnLongPress()
		{
		}
	}
}
