/*
 * Adapts a shop ether and an amount into a list node. The node carries a non-highlighted ether
 * thumbnail, the ether's name and the amount as text. It always reports IsShow as true, unlike the
 * item constructor of ItemListNodeGetViewModel.
 */
using Program.Scripts.Domains.Shop;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.Interfaces.Shop;

namespace UI.Scripts.PageViewModels.Shop
{
    public class EtherListNodeGetViewModel : IItemListNodeGetViewModel
    {
        public EtherListNodeGetViewModel(ShopEtherData data, int amount)
        {
            CommonItemThumbnailViewModel = new ShopEtherThumbnailViewModel(data, false);
            ItemNameText = data.Name;
            ItemAmountText = amount.ToString();
        }

        public ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; }
        public string ItemNameText { get; }
        public string ItemAmountText { get; }
        public bool IsShow => true;
    }
}
