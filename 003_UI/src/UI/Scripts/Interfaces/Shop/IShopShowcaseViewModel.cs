using UI.Scripts.Interfaces.Parts;
using UniRx;

namespace UI.Scripts.Interfaces.Shop
{
    /// <summary>
    /// シャードショップ、いろいろのミックス。利用先がシャードショップ、ガチャ交換、ショーケース画面
    /// </summary>
    public interface IShopShowcaseViewModel
    {
        /// <summary>
        /// ショップに掲載する商品
        /// </summary>
        public ISlideListShopViewModel Items { get; }
        /// <summary>
        /// 購入に使う通貨アイテム。なければ Null
        /// Episode開放では null を渡してください
        /// </summary>
        public IItemViewModel CurrencyItem { get; }
        /// <summary>
        /// ！アイコンを表示するか
        /// </summary>
        public bool ExclamationIconVisible { get; }
        /// <summary>
        /// 購入を可能にしたら変更をストリームで Update する
        /// </summary>
        public IObservable<IShopShowcaseViewModel> Watch();
        /// <summary>
        /// Ui Root から離れるときに呼んでオブザーバブルを切る
        /// </summary>
        public void CleanUp();
    }
}
