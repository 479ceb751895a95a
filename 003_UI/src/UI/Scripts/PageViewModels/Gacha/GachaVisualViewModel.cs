/*
 * Drives the gacha screen for one gacha category. It builds the draw buttons and checks whether a
 * draw may go ahead, reporting each outcome through a Subject that the view observes to open a
 * popup. A button click first stores the chosen gacha in _gacha and then runs the checks that read
 * it. OnClickBuyGacha makes the purchase itself and routes the outcome either to a popup stream or
 * to the draw animation. After a successful purchase the currency is refreshed, the consumed count
 * is raised and the buttons are rebuilt.
 */
using System;
using Program.Scripts.Components.FunctionBlockade;
using Program.Scripts.Components.Gacha;
using Program.Scripts.Domains.FunctionBlockade;
using Program.Scripts.Domains.Gacha;
using Program.Scripts.Domains.GachaCategory;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Exceptions;
using Program.Scripts.Utils;
using UI.Scripts.Common.Popup;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Equipment;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageTransitions.Shop;
using UI.Scripts.PageTransitions.Unit;
using UI.Scripts.Parts;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UI.Scripts.PageViewModels.Gacha
{
    public class GachaVisualViewModel : IGachaVisualViewModel
    {
        private readonly GachaCategory _gachaCategory;
        private CompositeDisposable _subscriptions;
        /// <summary>
        /// Cap on owned characters or equipment: a draw is refused when the current count plus the
        /// number drawn in this purchase is above it.
        /// </summary>
        private const int SystemLimit = 999;
        /// <summary>
        /// Gacha picked by the last button click. The condition checks and IsRetryButtonEnable read
        /// it, and a retry reuses it.
        /// </summary>
        private             Program.Scripts.Domains.Gacha.Gacha            _gacha;
        private readonly    Subject<GachaTimesType> _showCheckPopupSubject = new Subject<GachaTimesType>();
        private readonly    Subject<GachaCurrencyType> _showNotEnoughPopupSubject = new Subject<GachaCurrencyType>();
        private readonly    Subject<Unit> _showCharacterEnoughPopupSubject = new Subject<Unit>();
        private readonly    Subject<Unit> _showEquipmentEnoughPopupSubject = new Subject<Unit>();
        private readonly    Subject<Unit> _showCountPopupSubject           = new Subject<Unit>();
        private readonly    Subject<Unit> _showTimesPopupSubject           = new Subject<Unit>();
        private readonly    Subject<GachaTimesType> _showConsumptionConfirmGachaSubject = new Subject<GachaTimesType>();
        /// <summary>
        /// Kept in step with the gold header, but only in the two-button layout.
        /// </summary>
        private             ReactiveProperty<int> _haveGold = new ReactiveProperty<int>();
        public GachaVisualViewModel(
            GachaCategory gachaCategory,
            IHavePointHeaderAViewModel havePointHeaderMainCurrency,
            IHavePointHeaderGoldViewModel havePointHeaderGold)
        {
            _gachaCategory                   = gachaCategory;
            _havePointHeaderMainCurrency     = havePointHeaderMainCurrency;
            _havePointHeaderGold             = havePointHeaderGold;
            GachaImageID                     = gachaCategory.ResourceGachaVisualID;
            GachaCategoryID                  = gachaCategory.GachaCategoryId.Value;
            SalesPeriodDateTime              = gachaCategory.PeriodDateTime;
            OneButtonGroup                   = gachaCategory.OneButtonGroup;
            ShowEmissionRateButton           = gachaCategory.ContainsCurrencyGacha();
            EmissionRateID                   = gachaCategory.EmissionRateId;
            // Runs last because it branches on OneButtonGroup and, in the two-button layout,
            // subscribes to the gold header, and both are assigned above.
            UpdateButtons(_gachaCategory);
        }


        public int    GachaCategoryID         { get; }
        public string GachaImageID            { get; }
        public PeriodDateTime SalesPeriodDateTime     { get; }
        public bool   OneButtonGroup          { get; }
        public bool   ShowEmissionRateButton  { get; }
        public string EmissionRateID          { get; }

        public IGachaButtonListViewModel SingleButton     { get; private set; }
        public IGachaButtonListViewModel ContinuityButton { get; private set; }
        public IGachaButtonListViewModel OneShotButton    { get; private set; }

        public IObservable<GachaTimesType>   ShowCheckPopup                                 => _showCheckPopupSubject;
        public IObservable<GachaCurrencyType> ShowNotEnoughPopup                              => _showNotEnoughPopupSubject;
        public IObservable<Unit>            ShowCharacterEnoughPopup                        => _showCharacterEnoughPopupSubject;
        public IObservable<Unit>            ShowEquipmentEnoughPopup                        => _showEquipmentEnoughPopupSubject;
        public IObservable<Unit>            ShowCountPopup                                  => _showCountPopupSubject;
        public IObservable<Unit>            ShowTimesPopup                                  => _showTimesPopupSubject;
        public IObservable<GachaTimesType>   ShowConsumptionConfirmGacha                      => _showConsumptionConfirmGachaSubject;

        public IHavePointHeaderAViewModel _havePointHeaderMainCurrency { get; }
        public IHavePointHeaderGoldViewModel _havePointHeaderGold { get; }

        public void CleanUp()
        {
            // UpdateButtons always creates this container, so it is not null after construction;
            // only subscriptions added to it are released.
            _subscriptions.Clear();
        }

        private GachaButtonListViewModel CreateGachaButtonListViewModelByGacha(GachaCategory gachaCategory, GachaTimesType gachaTimesType)
        {
            var gacha                  = gachaCategory.GetGachaByTimesType(gachaTimesType);
            return new GachaButtonListViewModel(gacha);
        }

        /// <summary>
        ///  ガチャを引く処理を呼び出している
        /// </summary>
        /// <param name="IsRetry">再挑戦かどうかのフラグ</param>
        private void CallCheckConditionWhenBuyGacha(GachaCategory gachaCategory, GachaTimesType gachaTimesType, bool IsRetry = false)
        {
            // Checks run in a fixed order and only the first failing one emits. For example, an
            // expired category shows the period popup even when the currency is also short. Every
            // check after the first reads _gacha, so the caller must set it first.
            if (gachaCategory.IsExpired())
            {
                _showTimesPopupSubject.OnNext(Unit.Default);
            }
            else if (_gacha.IsReachingLimit())
            {
                _showCountPopupSubject.OnNext(Unit.Default);
            }
            else if (_gacha.CanBePaidBy(MyData.CurrencyData) == false)
            {
                var gachaCurrencyType = _gacha.GachaCost.GachaCurrencyType;
                _showNotEnoughPopupSubject.OnNext(gachaCurrencyType);
            }
            else if (0 < gachaCategory.CharacterGoodsList.Count && (SystemLimit < HavingData.Instance.HavingCharacterCount.Value + _gacha.NumberGacheForGroupBuy))
            {
                _showCharacterEnoughPopupSubject.OnNext(Unit.Default);
            }
            else if (0 < gachaCategory.EquipmentGoodsList.Count && (SystemLimit < HavingData.Instance.HavingEquipmentCount.Value + _gacha.NumberGacheForGroupBuy))
            {
                _showEquipmentEnoughPopupSubject.OnNext(Unit.Default);
            }
            else if (IsRetry)
            {
                _showConsumptionConfirmGachaSubject.OnNext(gachaTimesType);
            }
            else
            {
                _showCheckPopupSubject.OnNext(gachaTimesType);
            }
        }

        /// <summary>
        /// ガチャの種類によって処理を分ける
        /// </summary>
        public IObservable<ReceivedGachaResultType> OnClickBuyGacha(GachaTimesType gachaTimesType)
        {
            // Loading ends on a blockade, a result other than success, or an error. On success it
            // is left running while the animation transition starts.
            UI.Scripts.PageTransitions.LoadingShortTransition.StartLoading(true);
            var result = GetFunctionBlockadeComponent.Instance
                .GetFunctionBlockadeList()
                .SelectMany(info =>
                {
                    // A gacha blockade opens its popup, ends loading and turns the stream into an
                    // error, so BuyGacha is not reached.
                    if (info.IsBlockGacha())
                    {
                        BlockadeFunctionPopup.OpenFunctionBlockadePopupB(BlockadePopupType.Gacha);
                        LoadingShortTransition.EndLoading();
                        return Observable.Throw<Unit>(new Exception());
                    }

                    return Observable.ReturnUnit();
                })
                .SelectMany(_ =>
                    GachaComponent.Instance.BuyGacha(_gachaCategory.GetGachaByTimesType(gachaTimesType).GachaId.Value)
                        .Do(gachaResult =>
                            {
                                if (gachaResult.ResultType != ReceivedGachaResultType.Success)
                                {
                                    LoadingShortTransition.EndLoading();
                                }

                                switch (gachaResult.ResultType)
                                {
                                    //ガチャ購入後の挙動
                                    case ReceivedGachaResultType.Success:
                                    {
                                        // Refreshes the currency, the consumed count and the
                                        // buttons before the animation transition starts.
                                        UpdateAfterBuy(gachaTimesType);
                                        var gachaAnimationDesignatedTransition = PopupController.Instance.GetTransition<GachaAnimationDesignatedTransition>();
                                        gachaAnimationDesignatedTransition.BindData(gachaResult, this);
                                        TransitionController.Instance.Transition(gachaAnimationDesignatedTransition);
                                        break;
                                    }

                                    //キャラ枠オーバー
                                    case ReceivedGachaResultType.CharacterOverLimit:
                                        _showCharacterEnoughPopupSubject.OnNext(Unit.Default);
                                        break;
                                    
                                    //装備枠オーバー
                                    case ReceivedGachaResultType.EquipmentOverLimit:
                                        _showEquipmentEnoughPopupSubject.OnNext(Unit.Default);
                                        break;
                                    
                                    //回数オーバー
                                    case ReceivedGachaResultType.ConsumedTimesOverLimit:
                                        _showCountPopupSubject.OnNext(Unit.Default);
                                        break;
                                    
                                    //通貨不足
                                    case ReceivedGachaResultType.NotEnoughCurrency:
                                        var gacha = _gachaCategory.GetGachaByTimesType(gachaTimesType);
                                        // A free draw shows no popup for this result.
                                        if (!gacha.IsFreeCost())
                                            _showNotEnoughPopupSubject.OnNext(gacha.GachaCost.GachaCurrencyType);
                                        break;
                                    
                                    //期限切れ
                                    case ReceivedGachaResultType.ExpiredTime:
                                        _showTimesPopupSubject.OnNext(Unit.Default);
                                        break;
                                    
                                    //エラー
                                    case ReceivedGachaResultType.Unknown:
                                        // Shows a generic error popup together with the numeric
                                        // code from the result's error.
                                        ErrorPopupController.ShowErrorPopup(new ExtendedException("ガチャを購入できませんでした"), (int)gachaResult.Error.Code);
                                        break;
                                }
                            },
                            ex =>
                            {
                                // Ends loading, logs the failure and rethrows it so that
                                // subscribers still get the error.
                                LoadingShortTransition.EndLoading();
                                Debug.LogError("Failed to Buy Gacha:" + ex.Message);
                                throw ex;
                            }
                        )
                )
                .Select(gachaResult => gachaResult.ResultType).Publish().RefCount();

            // This subscription connects the chain at once, so the purchase starts even if the
            // caller never subscribes. The empty error handler keeps UniRx from rethrowing the
            // error at this point, while the returned stream still delivers it.
            result.Subscribe(_ => { }, ex => { });

            return result;
        }

        public void OnRetryToBuyCurrentGachaGroup(GachaTimesType gachaTimesType)
        {
            // Uses the _gacha left by the previous button click; only the retry flag differs from
            // a normal click.
            CallCheckConditionWhenBuyGacha(_gachaCategory, gachaTimesType, true);
        }

        /// <summary>
        /// The buttons are rebuilt only after the category's consumed times have been raised, so
        /// the new buttons are built from the updated count.
        /// </summary>
        private void UpdateAfterBuy(GachaTimesType gachaTimesType)
        {
            UpdateCurrency(_gachaCategory.GetGachaByTimesType(gachaTimesType));
            UpdateConsumedTimes(gachaTimesType);
            UpdateButtons(_gachaCategory);
        }

        private void UpdateConsumedTimes(GachaTimesType gachaTimesType)
        {
            _gachaCategory.AddConsumedTimes(gachaTimesType);
        }

        private void UpdateCurrency(Program.Scripts.Domains.Gacha.Gacha gacha)
        {
            // Free draws change no balance, so nothing is refreshed; a gacha that is neither gold
            // nor currency also refreshes nothing.
            if (gacha.IsFreeCost())
            {
                return;
            }

            if (gacha.IsGoldGacha())
            {
                // Subscribe with no handlers just starts the refresh; nothing here waits for its
                // result.
                ConsumableCurrencyData.Instance.RefleshGold().Subscribe();
            }
            else if (gacha.IsCurrencyGacha())
            {
                ConsumableCurrencyData.Instance.RefleshMainCurrency().Subscribe();
                
            }
        }

        private void UpdateButtons(GachaCategory gachaCategory)
        {
            // Clears the previous build's container before replacing it, so handlers registered in
            // it by an earlier build stop receiving clicks after a rebuild.
            _subscriptions?.Clear();
            _subscriptions = new CompositeDisposable();
            // One-button categories show only the single draw; the others show continuity and
            // one-shot buttons and also track gold.
            if (OneButtonGroup)
            {

                SingleButton = CreateGachaButtonListViewModelByGacha(gachaCategory, GachaTimesType.Single);
                SingleButton.ButtonClickObservable.Subscribe(_ =>
                {
                    // Sets _gacha before the checks, because they read it.
                    _gacha = gachaCategory.GetGachaByTimesType(GachaTimesType.Single);
                    CallCheckConditionWhenBuyGacha(gachaCategory, GachaTimesType.Single);
                });
            }
            else
            {
                ContinuityButton = CreateGachaButtonListViewModelByGacha(gachaCategory, GachaTimesType.Continuity);
                ContinuityButton.ButtonClickObservable
                    .Subscribe(_ =>
                    {
                        _gacha = gachaCategory.GetGachaByTimesType(GachaTimesType.Continuity);
                        CallCheckConditionWhenBuyGacha(gachaCategory, GachaTimesType.Continuity);
                    })
                    .AddTo(_subscriptions);

                OneShotButton = CreateGachaButtonListViewModelByGacha(gachaCategory, GachaTimesType.OneShot);
                OneShotButton.ButtonClickObservable.Subscribe(_ =>
                {
                    _gacha = gachaCategory.GetGachaByTimesType(GachaTimesType.OneShot);
                    CallCheckConditionWhenBuyGacha(gachaCategory, GachaTimesType.OneShot);
                });
                _havePointHeaderGold.ChangeGoldAsObservable
                    .Subscribe((gold) => _haveGold.Value = gold)
                    .AddTo(_subscriptions);
            }
        }

        public void OnClickCurrencyShopButton()
        {
            PageRouter.Instance.DoTransition<ShopMainTransition>(false);
        }

        public void OnClickGoldShopButton()
        {
            // Goes to the same shop page as the currency shop button.
            PageRouter.Instance.DoTransition<ShopMainTransition>(false);
        }

        public void OnClickCharacterSaleButton()
        {
            PageRouter.Instance.DoTransition<UnitSaleTransition>(false);
        }

        public void OnClickCharacterEnhancementButton()
        {
            PageRouter.Instance.DoTransition<CharacterEnhanceTransition>(false);
        }

        public void OnClickEquipmentSaleButton()
        {
            PageRouter.Instance.DoTransition<EquipSaleTransition>(false);
        }

        public void OnClickEquipmentEnhancementButton()
        {
            PageRouter.Instance.DoTransition<EquipmentEnhanceTransition>(false);
        }

        public bool IsRetryButtonEnable()
        {
            // Before any button click _gacha is null and retry stays enabled; after a click, retry
            // turns off once that gacha reaches its draw limit.
            if (_gacha != null)
            {
                return !_gacha.IsReachingLimit();
            }
            else
            {
                return true;
            }
        }

        public void OnClickGachaButton(GachaTimesType gachaTimesType)
        {
            // Asks for the consumption confirmation straight away, without the checks in
            // CallCheckConditionWhenBuyGacha.
            _showConsumptionConfirmGachaSubject.OnNext(gachaTimesType);
        }

        public GachaCurrencyType SelectedGachaCurrencyType { get; private set; }
        public int HaveCurrencyForSelectedGacha { get; private set; }
        public int NeedCurrencyForSelectedGacha { get; private set; }
        public int SelectedGachaCount { get; private set; }
        public string BannerImageResourceID { get; private set; }
        public GachaTimesType GachaTimesType { get; private set; }
        /// <summary>
        /// Stores the values that the selected-gacha popup reads. These are plain properties, so
        /// nothing is notified when they change.
        /// </summary>
        public void SetSelectedGachaPopupData(GachaCurrencyType gachaCurrencyType, int haveCurrency,
            int needCurrency, int gachaCount, string bannerImageResourceID, GachaTimesType gachaTimesType)
        {
            SelectedGachaCurrencyType = gachaCurrencyType;
            HaveCurrencyForSelectedGacha = haveCurrency;
            NeedCurrencyForSelectedGacha = needCurrency;
            SelectedGachaCount = gachaCount;
            BannerImageResourceID = FixBannerImageResourceID(gachaCurrencyType, needCurrency, bannerImageResourceID);
            GachaTimesType = gachaTimesType;
        }

        private string FixBannerImageResourceID(GachaCurrencyType gachaCurrencyType, int needCurrency, string bannerImageResourceID)
        {
            // 金ガチャ
            if (gachaCurrencyType == GachaCurrencyType.Gold && needCurrency > 0)
            {
                return "Gch0004";
            }
            else
            {
                return bannerImageResourceID;
            }
        }
    }
}
