/*
 * Shop banner model pairing a banner id and image resource id with the transition opened on tap.
 * The constructor resolves that transition once from the showcase id. It uses PageRouter for the
 * main shop page and PopupController for the currency and coin popups, and passes the tab id to
 * the popups that take one.
 */
using System;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Shop;
using UI.Scripts.Route;

namespace Program.Scripts.Domains.Shop
{
    public class Banner
    {
        PageTransition _transitionData = null;
        
        public Banner(int bannerID, string resouceID, int showCaseID, int tabID)
        {
            BannerID = bannerID;
            ResourceID = resouceID;
            Transition = ShopPageTransition(showCaseID,tabID);
        }

        public int BannerID { get; }

        public string ResourceID { get; }

        public PageTransition Transition { get; }

        /// <summary>
        /// Showcase ids 1 and 3 share one popup, as do 5 and 6, and 7 and 8. Ids 0 and 4 ignore
        /// tabID. Id 2 throws. Any id without a case leaves _transitionData null, so Transition is
        /// null.
        /// </summary>
        PageTransition ShopPageTransition(int id, int tabID)
        {

           
            switch (id)
            {
                case 0:
                    _transitionData = PageRouter.Instance.GetTransition<ShopMainTransition>();
                    break;
                case 4:
                    _transitionData = PopupController.Instance.GetTransition<ShopMainCurrencyPurchaseTransition>();
                    break;
                case 1:
                case 3:
                    var shopMainCurrencyData = PopupController.Instance.GetTransition<ShopMainCurrencyTransition>();
                    shopMainCurrencyData.Initialize(tabID);
                    _transitionData = shopMainCurrencyData;
                    break;
                case 5:
                case 6:
                    var shopSubCurrencyData = PopupController.Instance.GetTransition<ShopSubCurrencyTransition>();
                    shopSubCurrencyData.Initialize(tabID);
                    _transitionData = shopSubCurrencyData;
                    break;
                case 7:
                case 8:
                    var shopArenaCoinData = PopupController.Instance.GetTransition<ShopArenaCoinTransition>();
                    shopArenaCoinData.Initialize(tabID);
                    _transitionData = shopArenaCoinData;
                    break;
                case 2:
                    throw new Exception("宝星石のゴールドタブがなくなりました");
            }
            
            return _transitionData;
        }

    }
}
