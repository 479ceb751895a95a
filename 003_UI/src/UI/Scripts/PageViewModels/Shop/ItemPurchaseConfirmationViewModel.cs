/*
 * Builds the purchase confirmation content for one goods entry: a list node from its item and
 * current count, made through the constructor that sets IsShow to false, plus the item's
 * description text.
 */
using Program.Scripts.Domains.Shop;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.Interfaces.Shop;

namespace UI.Scripts.PageViewModels.Shop
{
    public class ItemPurchaseConfirmationViewModel : IItemPurchaseConfirmationViewModel
    {
        public ItemPurchaseConfirmationViewModel(GoodsContents data)
        {
            ItemViewModel = new ItemListNodeGetViewModel(data.Item, data.Currentcount);
            DescriptionText = data.Item.Description;
        }

        public IItemListNodeGetViewModel ItemViewModel { get; }
        public string DescriptionText { get; }
    }
}
