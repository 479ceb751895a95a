/*
 * Main currency shop with two slide-list streams, a held amount stream and the tab opened first.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Shop
{
    public interface IShopMainCurrencyViewModel
    {
        public IObservable<ISlideListShopViewModel> SlideListShopList { get; }
        public IObservable<ISlideListShopViewModel> ItemShopList { get; }
        public IObservable<int> HaveMainCurrency{ get; }

        //最初に起動したときタブの開く番号
        public int FirstSelectToggleID { get; }
    }
}
