/*
 * Drives the main shop page. It copies three currency balances from ConsumableCurrencyData into
 * its own reactive properties, and it reloads the banner list after each successful purchase. Each
 * currency button routes to a popup transition. The same instance is handed out through many
 * header and button interfaces, so the view talks to one object for all of them. Every working
 * click handler follows the same two steps: it takes a transition object from PopupController,
 * then passes it to TransitionController.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Components.Shop;
using Program.Scripts.Domains.Currency.Wallet;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using Program.Scripts.Domains.Shop.Currency;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Arena;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Episode;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.PageTransitions.Shop;
using UI.Scripts.Page;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.Shop
{
    /// <summary>
    /// Properties such as CategoryPlate, HaveMainCurrency and EtherButton return this, so each
    /// interface listed here is served by this single object.
    /// </summary>
    public class ShopMainViewModel : IShopMainViewModel,
        ICategoryPlateViewModel,
        IMainCurrencyPurchaseButtonViewModel,
        IMainCurrencyButtonViewModel,
        ISubCurrencyButtonViewModel,
        IArenaCoinButtonViewModel,
        IEtherButtonViewModel,
        IHavePointHeaderMainCurrencyViewModel,
        IHavePointHeaderSubCurrencyViewModel,
        IHavePointHeaderArenaCoinViewModel
    {
        /// <summary>
        /// Passed unchanged as the image ID of the navigator character view model.
        /// </summary>
        private const string SHOP_NAVI_ID = "Nav0003";

        /// <summary>
        /// A ReactiveProperty keeps the latest balance and replays it to each new subscriber. It
        /// pushes again only when the value actually changes.
        /// </summary>
        readonly ReactiveProperty<int> _haveMainCurrency = new ReactiveProperty<int>();
        readonly ReactiveProperty<int> _haveSubCurrency = new ReactiveProperty<int>();
        readonly ReactiveProperty<int> _haveArenaCoin = new ReactiveProperty<int>();
        /// <summary>
        /// A Subject does not replay, so subscribers only get banner lists published after they
        /// subscribe.
        /// </summary>
        readonly Subject<List<Banner>> _updateBannerObservable = new Subject<List<Banner>>();
        bool _isDuringEvent;


        public ShopMainViewModel(IBannerSlideAViewModel bannerSlideA, ShopMainView view)
        {
            BannerImage = bannerSlideA;

            // Main currency is read through TotalAmount, while sub currency and arena points are
            // read through Value. Each emission overwrites the matching property.
            ConsumableCurrencyData.Instance.MainCurrency
                .Subscribe(x =>
                {
                    _haveMainCurrency.Value = x.TotalAmount;
                });
            ConsumableCurrencyData.Instance.SubCurrency
                .Subscribe(x =>
                {
                    _haveSubCurrency.Value = x.Value;
                });
            ConsumableCurrencyData.Instance.ArenaPoint
                .Subscribe(x =>
                {
                    _haveArenaCoin.Value = x.Value;
                });
            
            NaviCharaViewModel = new ShopNaviCharaViewModel(SHOP_NAVI_ID);
            
            EventButton = new ShopEventButtonViewModel();
            // Needs the view so the banner subscription can be bound to its lifetime.
            NoticeUpdateBanner(view);
        }

        public IEventButtonViewModel EventButton { get; private set; }
        public ICategoryPlateViewModel CategoryPlate => this;
        public IBannerSlideAViewModel BannerImage { get; }
        public IHavePointHeaderMainCurrencyViewModel HaveMainCurrency => this;
        public IObservable<int> HaveCurrencyCount => _haveMainCurrency;
        public IHavePointHeaderSubCurrencyViewModel HaveSubCurrency => this;
        public IObservable<int> ChangeSubCurrencyAsObservable => _haveSubCurrency;
        public IHavePointHeaderArenaCoinViewModel HaveArenaCoin => this;
        public IObservable<int> ArenaCoinAsObservable => _haveArenaCoin;
        public int ArenaCoinCount => 0;
        public IMainCurrencyPurchaseButtonViewModel MainCurrencyPurchaseButton => this;
        public IMainCurrencyButtonViewModel MainCurrencyButton => this;
        public ISubCurrencyButtonViewModel SubCurrencyButton => this;
        public IArenaCoinButtonViewModel ArenaCoinButton => this;
        public IEtherButtonViewModel EtherButton => this;

        /// <summary>
        /// イベント中かどうか
        /// </summary>
        public bool IsDuringEvent => _isDuringEvent;

        public IShopNaviCharaViewModel NaviCharaViewModel { get; }
        public IObservable<List<Banner>> UpdateBannerObservable => _updateBannerObservable;
        /// <summary>
        /// Each purchase success fetches a fresh banner list from ShopBannerComponent and forwards
        /// it into _updateBannerObservable. Subscribe(subject) also forwards OnError and
        /// OnCompleted, so a failed fetch ends the subject for every listener. AddTo(view) disposes
        /// the subscription together with the view.
        /// </summary>
        void NoticeUpdateBanner(ShopMainView view)
        {
            ShopNotification.Instance.OnBuySuccess
                .SelectMany(_ => ShopBannerComponent.GetInstance().GetList())
                .Subscribe(_updateBannerObservable)
                .AddTo(view);
        }

        #region ICategoryPlateViewModel

        /// <summary>
        /// Label shown on the category plate.
        /// </summary>
        public string CategoryName => "ショップ";

        #endregion

        #region Event

        /// <summary>
        /// マイページボタンを押した時の処理
        /// </summary>
        public void OnClickMyPageButton()
        {
        }

        /// <summary>
        /// 魔石購入ボタンを押した時の処理
        /// </summary>
        public void OnClickMainCurrencyPurchaseButton()
        {
            // The transition must be fetched from PopupController before TransitionController can
            // run it. The other button handlers repeat this pattern with their own transition
            // type.
            var transition = PopupController.Instance.GetTransition<ShopMainCurrencyPurchaseTransition>();
            TransitionController.Instance.Transition<ShopMainCurrencyPurchaseTransition>(transition);
        }

        /// <summary>
        /// 魔石ショップボタンを押した時の処理
        /// </summary>
        public void OnClickMainCurrencyButton()
        {
            // Opens the main currency shop, which ShopMainCurrencyViewModel backs.
            var transition = PopupController.Instance.GetTransition<ShopMainCurrencyTransition>();
            TransitionController.Instance.Transition<ShopMainCurrencyTransition>(transition);
        }

        /// <summary>
        /// サブ通貨ボタンを押した時の処理
        /// </summary>
        public void OnClickSubCurrencyButton()
        {
            // Opens the sub currency shop, which ShopSubCurrencyViewModel backs.
            var transition = PopupController.Instance.GetTransition<ShopSubCurrencyTransition>();
            TransitionController.Instance.Transition<ShopSubCurrencyTransition>(transition);
        }

        /// <summary>
        /// アリーナコインボタンを押した時の処理
        /// </summary>
        public void OnClickArenaCoinButton()
        {
            var transition = PopupController.Instance.GetTransition<ShopArenaCoinTransition>();
            TransitionController.Instance.Transition<ShopArenaCoinTransition>(transition);
        }

        /// <summary>
        /// ギルドコインボタンを押した時の処理
        /// </summary>
        public void OnClickGuildCoinButton()
        {
        }

        /// <summary>
        /// エーテル変換ボタンを押した時の処理
        /// </summary>
        public void OnClickMaterialChangeButton()
        {
            // From this shop, the Ether exchange button will navigate
            // outside of the main shop. Therefore we use the new transition
            // that shows the Ether Exchange outside shop
            var transition = PopupController.Instance.GetTransition<ShopEtherExchangeTransiton>();
            TransitionController.Instance.Transition<ShopEtherExchangeTransiton>(transition);
        }

        #endregion
    }
}
