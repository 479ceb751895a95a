/*
 * Shortage purchase dialog: a stream of shop slide lists, shortage and held main currency as
 * streams, the platform type, and buttons for the settlement and specified commercial transactions
 * pages.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Shop
{
    public interface ILuminiteShortagePurchaseConfirmationViewModel
    {
        public IObservable<ISlideListShopViewModel> SlideListShop { get; }
        public IObservable<int> shortageMainCurrency{ get; }
        public IObservable<int> HaveMainCurrency{ get; }
        public UIEnum.PlatformType PlatformType { get; }
        public void OnClickActOnSettlementButton();
        public void OnClickActOnSpecifiedCommercialTransactionsButton();
    }
}
