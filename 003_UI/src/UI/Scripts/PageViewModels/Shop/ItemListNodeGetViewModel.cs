/*
 * A list node for an item and an amount, built in one of two ways. From a domain Item, it creates
 * its own shop thumbnail and sets IsShow to false. From a ready thumbnail, a name and an amount,
 * it sets IsShow to true.
 */
using Program.Scripts.Domains.Item;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.Interfaces.Shop;

namespace UI.Scripts.PageViewModels.Shop
{
    using Item = Program.Scripts.Domains.Item.Item;
    public class ItemListNodeGetViewModel : IItemListNodeGetViewModel
    {
        public ItemListNodeGetViewModel(Item item, int amount)
        {
            CommonItemThumbnailViewModel = new ShopItemThumbnailViewModel(item, false);
            ItemNameText = item.Name;
            ItemAmountText = amount.ToString();
            IsShow = false;
        }

        /// <summary>
        /// Callers that already hold a thumbnail view model use this overload. Apart from where the
        /// thumbnail comes from, its only difference in output is IsShow.
        /// </summary>
        public ItemListNodeGetViewModel(ICommonItemThumbnailViewModel thumnailViewModel, string name, int amount)
        {
            CommonItemThumbnailViewModel = thumnailViewModel;
            ItemNameText = name;
            ItemAmountText = amount.ToString();
            IsShow = true;
        }
        
        public ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; }
        public string ItemNameText { get; }
        public string ItemAmountText { get; }
        public bool IsShow { get; }
    }
}
