/*
 * Base view model for one goods showcase, keyed by a showcase ID. Watch merges the goods stream
 * and the currency stream into a single emission of this object. It then recomputes whether any
 * item is affordable, which sets ExclamationIconVisible. Purchases reported by items through
 * _onBuySubject trigger Refresh for the same showcase ID. Subclasses can replace the goods,
 * currency and refresh steps. CleanUp must be called to end the purchase subscription.
 */
using System;
using System.Linq;
using Program.Scripts.Components.Arena;
using Program.Scripts.Components.Shop;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using UI.Scripts.UIEnum;
using UnityEngine;
using UniRx;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.Interfaces.Shop;
using Program.Scripts.Extensions;

namespace UI.Scripts.PageViewModels.Shop
{
    /// <summary>
    /// 商品ショーケース
    /// </summary>
    public abstract class ShopShowcaseViewModel
    {
        /// <summary>
        /// The same ID is used to watch goods and to refresh them, and it is handed to every item
        /// list built in UpdateGoods.
        /// </summary>
        protected int _showcaseID;
        /// <summary>
        /// 購入時通知
        /// </summary>
        protected ISubject<Unit> _onBuySubject;
        /// <summary>
        /// 購入処理Observerの破棄
        /// </summary>
        private IDisposable _onBuySubscriptionDisposable;

        public ShopShowcaseViewModel(int showcaseID)
        {
            _showcaseID = showcaseID;

            // 購入リクエストが送られたら、全データを更新する
            _onBuySubject = new Subject<Unit>();
            // If Refresh fails, the error is logged with Debug.LogException and the chain
            // terminates. After that, later purchases no longer trigger a refresh.
            _onBuySubscriptionDisposable = _onBuySubject
                .SelectMany(_ => Refresh())
                .Subscribe(_ => { }, UnityEngine.Debug.LogException);

        }

        #region IShopShowcaseViewModel

        /// <summary>
        /// 商品一覧
        /// </summary>
        public ISlideListShopViewModel Items { get; protected set; }

        public IItemViewModel CurrencyItem { get; protected set; }

        /// <summary>
        /// Only UpdateExclamationIcon assigns this.
        /// </summary>
        public bool ExclamationIconVisible { get; private set; }

        #endregion

        #region Publics

        /// <summary>
        /// 購入処理Observerの破棄
        /// </summary>
        public void CleanUp()
        {
            if (_onBuySubscriptionDisposable != null)
            {
                _onBuySubscriptionDisposable.Dispose();
            }
        }

        /// <summary>
        /// 監視開始
        /// </summary>
        public virtual IObservable<IShopShowcaseViewModel> Watch()
        {
            // Both streams are created on each call to Watch, so each subscriber gets its own
            // goods watch.
            var goodsObservable = WatchGoods();
            var currencyObservable = WatchCurrency();

            // Buffer closes after 2 items or 1 second, whichever comes first. For example, if
            // goods and currency both emit within 0.3 s, the buffer of 2 closes at once and only
            // the last entry is kept. Empty timed buffers are dropped. Nothing passes until both
            // Items and CurrencyItem are set, and the base class never sets CurrencyItem.
            return Observable.Merge(goodsObservable, currencyObservable)
                .Buffer(TimeSpan.FromSeconds(1.0f), 2)
                .Where(buffer => buffer.Count > 0)
                .Select(buffer => buffer.Last())
                .Where(vm => vm.Items != null)
                .Where(vm => vm.CurrencyItem != null)
                .Select(UpdateExclamationIcon);
        }

        #endregion

        #region Protects

        /// <summary>
        /// 必要な情報が揃っているかを更新し、アイコンの表示を更新する
        /// </summary>
        /// <param name="vm"></param>
        /// <returns></returns>
        protected IShopShowcaseViewModel UpdateExclamationIcon(IShopShowcaseViewModel vm)
        {
            // True if at least one item costs no more than the held amount. For example, an amount
            // of 100 with costs of 120 and 80 gives true, because 80 ≤ 100. An empty ShopList
            // gives false.
            ExclamationIconVisible = vm.Items.ShopList
                .Any(item => item.RequireCurrencyCount <= vm.CurrencyItem.Amount);

            // Returns this rather than vm, so the emitted value is always this showcase instance.
            return this as IShopShowcaseViewModel;
        }

        /// <summary>
        /// 商品更新処理
        /// </summary>
        /// <param name="model"></param>
        protected virtual IShopShowcaseViewModel UpdateGoods(GoodsGroup model)
        {
            // Builds a new list on every goods update. It wires _onBuySubject into each item so
            // that a purchase can trigger Refresh.
            Items = new SlideListShopViewModel(model.GoodsList, _showcaseID, _onBuySubject);
            return this as IShopShowcaseViewModel;
        }

        /// <summary>
        /// (通知付き)
        /// 通貨更新時は変更されたタイミングで呼び出す
        /// </summary>
        /// <returns></returns>
        protected virtual IObservable<IShopShowcaseViewModel> WatchCurrency()
        {
            // In the base class this emits this once and completes, so currency never drives later
            // updates.
            return Observable.Return(this as IShopShowcaseViewModel);
        }

        /// <summary>
        /// (通知付き)
        /// 商品リスト更新
        /// </summary>
        /// <returns></returns>
        protected virtual IObservable<IShopShowcaseViewModel> WatchGoods()
        {
            // Each new goods list for this showcase replaces Items through UpdateGoods.
            return GoodsComponent.GetInstance().WatchGoodsList(_showcaseID)
                .Select(UpdateGoods);
        }

        /// <summary>
        /// 商品を再取得
        /// </summary>
        /// <returns></returns>
        protected virtual IObservable<Unit> Refresh()
        {
            return GoodsComponent.GetInstance().Refresh(_showcaseID);
        }
        #endregion
    }
}
