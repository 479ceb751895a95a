/*
 * Item node and description text for an item purchase confirmation.
 */
using UI.Scripts.Interfaces.Gacha;

namespace UI.Scripts.Interfaces.Shop
{
    public interface IItemPurchaseConfirmationViewModel
    {
        public IItemListNodeGetViewModel ItemViewModel { get; }
        public string DescriptionText { get; }
    }
}
