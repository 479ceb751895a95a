/*
 * Main currency purchase page: platform type, a stream of shop slide lists, the held main currency
 * as a stream, and buttons for the settlement and specified commercial transactions pages.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Shop
{
    /// <summary>
    /// 同じ型がPackageOffer、PackageDaliyの２種類存在する
    /// </summary>
    public interface IShopMainCurrencyPurchaseViewModel
    {
        public UIEnum.PlatformType PlatformType { get; }
        public IObservable<ISlideListShopViewModel> SlideListShop { get; }
        // 所持メイン通貨数
        public IObservable<int> HaveMainCurrency { get; }
        public void OnClickActOnSettlementButton();
        public void OnClickActOnSpecifiedCommercialTransactionsButton();
    }
}
