/*
 * Currency shop tab: summon ticket and item lists as streams, the currency shown as an icon, the
 * held amount, and the tab index opened first.
 */
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Shop
{
    public interface IShopCurrencyViewModel
    {
        public IObservable<ISlideListShopViewModel> SummonTicketList { get; }
        public IObservable<ISlideListShopViewModel> ItemList { get; }
        //ダイヤ、現金両方の可能性ある
        public CurrencyType CurrencyIconType { get; }
        //各通貨いずれかの所持数
        public IObservable<int> HaveCurrency { get; }
        //最初に起動したときタブの開く番号
        public int FirstSelectToggleID { get; }
    }
}
