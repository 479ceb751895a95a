/*
 * Holds one showcase's slide list as a reactive value and rebuilds it on request. The constructor
 * builds the first list from the given group, and the same _update subject is handed to every
 * SlideListShopViewModel it creates, so those lists can signal through Update. Callers chain
 * WithRefleshCurrency or WithRefleshAllCurrency to queue currency reloads and then call Reflesh,
 * which adds a goods reload and waits for all queued observables under a loading overlay.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Item;
using Program.Scripts.Components.Shop;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using Program.Scripts.Domains.Shop.Currency;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.PageTransitions;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Shop
{
    public class ShopBuilder
    {
        readonly ReactiveProperty<ISlideListShopViewModel> _slideList;
        readonly int _showCaseID;
        readonly Subject<Unit> _update;
        /// <summary>
        /// Queued reload observables. Entries are added but not removed, so WhenAll in Reflesh
        /// covers every entry added so far.
        /// </summary>
        readonly List<IObservable<Unit>> _refleshList;

        public ShopBuilder(int showCaseID, GoodsGroup goodsGroup)
        {
            _showCaseID = showCaseID;
            _update = new Subject<Unit>();
            _slideList = new ReactiveProperty<ISlideListShopViewModel>();
            _refleshList = new List<IObservable<Unit>>();

            // With a null group, the list stays null until the first Reflesh delivers goods.
            if (goodsGroup != null)
            {
                _slideList.Value = new SlideListShopViewModel(goodsGroup.GoodsList, _showCaseID, _update);
            }
        }

        public IReadOnlyReactiveProperty<ISlideListShopViewModel> SlideListViewModel
        {
            get { return _slideList; }
        }

        public IObservable<Unit> Update
        {
            get { return _update; }
        }

        private IObservable<Unit> UpdateGooods()
        {
            return GoodsComponent.GetInstance()
                .GetList(_showCaseID)
                .Do(goodsList =>
                {
                    // A new view model replaces the old one, which notifies SlideListViewModel
                    // subscribers. Passing _update again keeps the new list wired to Update.
                    var slideList = new SlideListShopViewModel(goodsList.GoodsList, _showCaseID, _update);
                    _slideList.Value = slideList;
                }).AsUnitObservable();
        }

        public IObservable<Unit> Reflesh()
        {
            LoadingShortTransition.StartLoading(true);
            _refleshList.Add(UpdateGooods());
            return _refleshList
                .WhenAll()
                .DoOnTerminate(() => LoadingShortTransition.EndLoading(null));
        }

        public ShopBuilder WithRefleshCurrency(CurrencyType type)
        {
            // The observables are only queued here; they are combined when Reflesh is called.
            switch (type)
            {
                case CurrencyType.MainCurrency:
                    _refleshList.Add(ConsumableCurrencyData.Instance.RefleshMainCurrency());
                    break;
                case CurrencyType.SubCurrency:
                    _refleshList.Add(ConsumableCurrencyData.Instance.RefleshSubCurerncy());
                    break;
                case CurrencyType.Gold:
                    _refleshList.Add(ConsumableCurrencyData.Instance.RefleshGold());
                    break;
                case CurrencyType.ArenaPoint:
                    _refleshList.Add(ConsumableCurrencyData.Instance.RefleshArenaPoint());
                    break;
                // Other types, such as GuildPoint or TradeItem, log a warning and queue nothing.
                default:
                    Debug.LogWarning("まだそのタイプは共通更新処理が用意されていません");
                    break;
            }

            // Returns this so the call can chain straight into Reflesh.
            return this;
        }

        public ShopBuilder WithRefleshAllCurrency()
        {
            _refleshList.Add(ConsumableCurrencyData.Instance.RefleshCurrencies());
            return this;
        }
    }
}
