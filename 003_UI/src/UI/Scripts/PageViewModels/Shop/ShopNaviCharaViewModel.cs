/*
 * Holds the navigator character image ID that it receives once, at construction.
 */
using UI.Scripts.Interfaces.Shop;

namespace UI.Scripts.PageViewModels.Shop
{
    public class ShopNaviCharaViewModel : IShopNaviCharaViewModel
    {
        public ShopNaviCharaViewModel(string naviCharaImageID)
        {
            NaviCharaImageID = naviCharaImageID;
        }

        public string NaviCharaImageID { get; }
    }
}
