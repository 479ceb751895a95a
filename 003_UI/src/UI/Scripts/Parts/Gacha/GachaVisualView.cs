/*
 * Shows one gacha banner: its image, its sales period, and either one draw button or two, all
 * taken from a view model handed over through Bind. It also turns the view model's popup requests
 * into popup transitions. Bind stores the model in a reactive property, and Start subscribes to it
 * so Initialize runs once a non-null model arrives. Initialize loads the sprites, fills the button
 * texts and icons, and subscribes to clicks and popup streams. A click copies that button's cost,
 * draw count, currency type and gacha ID into shared fields before calling the button's handler,
 * and the popup handlers later read those fields together with the live balance.
 */
using System;
using System.Linq;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Gacha;
using Program.Scripts.Extensions;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Gacha;
using UI.Scripts.PageViewModels.Gacha;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace UI.Scripts.Parts.Gacha
{
    public class GachaVisualView : MonoBehaviour
    {
        /// <summary>
        /// {0} receives DrawCountAtOnce and is wrapped in size-50 rich text ahead of the fixed
        /// label, so a value of 10 renders as "&lt;size=50&gt;10&lt;/size&gt;" followed by the
        /// label; all three button slots use this format.
        /// </summary>
        private const string GACHA_BUTTON_TEXT_FORMAT = "<size=50>{0}</size>  回    <color=#FFFFFFFF> 引く</color>";
        private const string POPUP_BUTTON_TEXT_FORMAT = "<size=45>{0}</size> 回引く";
        /// <summary>
        /// {0} is the consumed count and {1} the maximum, so 3 and 10 give
        /// "&lt;size=24&gt;3&lt;/size&gt;&lt;size=20&gt;/&lt;/size&gt;10".
        /// </summary>
        private const string TIMES_TEXT_FORMAT = "<size=24>{0}</size><size=20>/</size>{1}";

        /// <summary>
        /// IDs of common popups passed to PopupController or OpenAndCloseCommonPopup; a gold
        /// shortage uses POPUP_NOT_ENOUGH_GOLD_ID instead of POPUP_NOT_ENOUGH.
        /// </summary>
        private const int POPUP_CHECK = 251;
        private const int POPUP_NOT_ENOUGH = 252;
        private const int POPUP_NOT_ENOUGH_GOLD_ID = 257;
        private const int POPUP_CHARACTER_EXCESS = 253;
        private const int POPUP_EQUIPMENT_EXCESS = 254;
        private const int POPUP_COUNT_EXCESS = 255;
        private const int POPUP_TIMES_EXCESS = 256;

        private const string CONFIRM_TITLE_FORMAT = "{0}使用確認";

        private const string CONFIRM_BODY_TEXT_FORMAT =
            "<color=yellow>{0}</color>を消費してガチャを引きますか？\n所持数　{1}　→　<color=yellow>{2}</color>";

        #region IF

        /// <summary>
        /// Inspector references for three button slots, A, B and C, each with the same set of
        /// number text, two gacha icons, a currency icon, cost text, free text and a times text
        /// with its base. SetGachaButton fills A and B together when the two-button group is
        /// active, and C alone when the one-button group is active.
        /// </summary>
        [SerializeField]
        [Header("ガチャイメージ画像")]
        private Image _gachaImage;

        [SerializeField]
        [Header("期間限定テキスト")]
        private Text _salesPeriodText;

        [SerializeField]
        [Header("期間限定Base")]
        private Image _salesPeriodBase;

        [SerializeField]
        [Header("期間限定アイコン")]
        private Image _periodLimitedIcon;

        [SerializeField]
        [Header("ボタン２つグループ")]
        private GameObject _buttonTwoGroupNode;

        [SerializeField]
        [Header("X回引くボタンA")]
        private Button _drawGachaButton0;

        [SerializeField]
        [Header("X回引くテキストA")]
        private Text _drawGachaNumberText0;

        [SerializeField]
        [Header("ガチャ専用アイコンA1")]
        private Image _gachaIcon0;

        [SerializeField]
        [Header("ガチャ専用アイコンA2")]
        private Image _gachaIcon1;

        [SerializeField]
        [Header("対価アイコンA")]
        private Image _currencyIcon0;

        [SerializeField]
        [Header("対価数テキストA")]
        private Text _currencyNumberText0;

        [SerializeField]
        [Header("無料テキストA")]
        private Text _freeGachaText0;

        [SerializeField]
        [Header("ガチャ回数テキストA_Base")]
        private GameObject _gachaTimesText0Object;

        [SerializeField]
        [Header("ガチャ回数テキストA")]
        private Text _gachaTimesText0;

        [SerializeField]
        [Header("X回引くボタンB")]
        private Button _drawGachaButton1;

        [SerializeField]
        [Header("X回引くテキストB")]
        private Text _drawGachaNumberText1;

        [SerializeField]
        [Header("ガチャ専用アイコンB1")]
        private Image _gachaIcon2;

        [SerializeField]
        [Header("ガチャ専用アイコンB2")]
        private Image _gachaIcon3;

        [SerializeField]
        [Header("対価アイコンB")]
        private Image _currencyIcon1;

        [SerializeField]
        [Header("対価数テキストB")]
        private Text _currencyNumberText1;

        [SerializeField]
        [Header("無料テキストB")]
        private Text _freeGachaText1;

        [SerializeField]
        [Header("ガチャ回数テキストB_Base")]
        private GameObject _gachaTimesText1Object;

        [SerializeField]
        [Header("ガチャ回数テキストB")]
        private Text _gachaTimesText1;

        [SerializeField]
        [Header("ボタン１つグループ")]
        private GameObject _buttonOneGroupNode;

        [SerializeField]
        [Header("X回引くボタンC")]
        private Button _drawGachaButton2;

        [SerializeField]
        [Header("X回引くテキストC")]
        private Text _drawGachaNumberText2;

        [SerializeField]
        [Header("ガチャ専用アイコンC1")]
        private Image _gachaIcon4;

        [SerializeField]
        [Header("ガチャ専用アイコンC2")]
        private Image _gachaIcon5;

        [SerializeField]
        [Header("対価アイコンC")]
        private Image _currencyIcon2;

        [SerializeField]
        [Header("対価数テキストC")]
        private Text _currencyNumberText2;

        [SerializeField]
        [Header("無料テキストC")]
        private Text _freeGachaText2;

        [SerializeField]
        [Header("ガチャ回数テキストC_Base")]
        private GameObject _gachaTimesText2Object;

        [SerializeField]
        [Header("ガチャ回数テキストC")]
        private Text _gachaTimesText2;

        #endregion

        /// <summary>
        /// Values snapshotted by SetButtonParameter at click time and read by the popup handlers.
        /// ShowNotEnoughPopup also overwrites _gachaCurrencyType. Before the first click they hold
        /// their default values.
        /// </summary>
        private GachaCurrencyType _gachaCurrencyType;
        private int _currentGachaID;
        private int _needCurrency;
        private int _gachaCount;

        /// <summary>
        /// Each field keeps the latest subscription of one kind. Re-running a setter disposes the
        /// old subscription before subscribing again, so one stream never drives two handlers from
        /// this view.
        /// </summary>
        private IDisposable _drawGachaButton0Disposable;
        private IDisposable _drawGachaButton1Disposable;
        private IDisposable _drawGachaButton2Disposable;
        private IDisposable _showCheckPopupDisposable;
        private IDisposable _showNotEnoughPopupDisposable;
        private IDisposable _showCharacterEnoughPopupDisposable;
        private IDisposable _showEquipmentEnoughPopupDisposable;
        private IDisposable _showCountPopupDisposable;
        private IDisposable _showTimesPopupDisposable;
        private IDisposable _showConsumptionConfirmGachaDisposable;
        private IDisposable _popupCheckDisposable;
        private IDisposable _popupNotEnoughDisposable;
        private IDisposable _popupCharacterExcessDisposable;
        private IDisposable _popupEquipmentExcessDisposable;

        /// <summary>
        /// Assigned by Bind after the view model, and read only when a check popup opens. It is
        /// therefore set even when Initialize ran synchronously inside Bind.
        /// </summary>
        private string _bannerImageResourceID;

        /// <summary>
        /// A UniRx ReactiveProperty hands its current value to each new subscriber, so Initialize
        /// is reached whether Bind is called before Start or after it.
        /// </summary>
        private readonly ReactiveProperty<IGachaVisualViewModel> _viewModel =
            new ReactiveProperty<IGachaVisualViewModel>();

        /// <summary>
        /// Read fresh from ConsumableCurrencyData on every access, chosen by _gachaCurrencyType:
        /// the paid amount for CurrencyPaidOnly, the total for Currency, and the gold value for
        /// Gold. Any other type gives 0.
        /// </summary>
        private int _haveCurrency
        {
            get
            {
                switch (_gachaCurrencyType)
                {
                    case GachaCurrencyType.CurrencyPaidOnly:
                        return ConsumableCurrencyData.Instance.MainCurrency.Value.PaidAmount;
                    case GachaCurrencyType.Currency:
                        return ConsumableCurrencyData.Instance.MainCurrency.Value.TotalAmount;
                    case GachaCurrencyType.Gold:
                        return ConsumableCurrencyData.Instance.Gold.Value.Value;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// The property starts out null, so the filter holds Initialize back until Bind supplies a
        /// model. AddTo ends the subscription with this component.
        /// </summary>
        private void Start()
        {
            _viewModel.Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }

        /// <summary>
        /// Entry point for the owner of this view. The model must be non-null to trigger
        /// Initialize.
        /// </summary>
        public void Bind(IGachaVisualViewModel gachaVisualViewModel, string bannerImageResourceID)
        {
            _viewModel.Value = gachaVisualViewModel;
            _bannerImageResourceID = bannerImageResourceID;
        }

        /// <summary>
        /// Runs on the first model and again after a successful purchase. The image loads
        /// asynchronously, and its GameObject is shown only once the sprite arrives. The period
        /// icon only gets its sprite here, because SetSalesPeriod decides whether it is visible.
        /// The setters below dispose their earlier click and popup subscriptions before making new
        /// ones.
        /// </summary>
        private void Initialize(IGachaVisualViewModel gachaVisualViewModel)
        {
            GachaImageLoader.LoadImage(gachaVisualViewModel.GachaImageID)
                .Subscribe(sprite =>
                {
                    _gachaImage.sprite = sprite;
                    _gachaImage.gameObject.SetActive(true);
                })
                .AddTo(this);

            GachaIconLoader.LoadPeriodLimitedIcon()
                .Subscribe(sprite =>
                {
                    _periodLimitedIcon.sprite = sprite;
                })
                .AddTo(this);

            SetSalesPeriod(gachaVisualViewModel);
            SetGachaButton(gachaVisualViewModel);
            SubscribeOpenPopupIfNeeded(gachaVisualViewModel);
        }

        /// <summary>
        /// With no expiry date, the base and icon are hidden and the text is left as it was.
        /// Otherwise both are shown and the text comes from SalesPeriodDateTime.ToString().
        /// </summary>
        private void SetSalesPeriod(IGachaVisualViewModel gachaVisualViewModel)
        {
            //期限なし
            if (!gachaVisualViewModel.SalesPeriodDateTime.HaveExpiryDate)
            {
                _salesPeriodBase.gameObject.SetActive(false);
                _periodLimitedIcon.gameObject.SetActive(false);
            }
            else
            {
                _salesPeriodBase.gameObject.SetActive(true);
                _periodLimitedIcon.gameObject.SetActive(true);
                _salesPeriodText.text = gachaVisualViewModel.SalesPeriodDateTime.ToString();
            }
        }

        /// <summary>
        /// Exactly one of the two button groups is active after this, chosen by OneButtonGroup.
        /// </summary>
        private void SetGachaButton(IGachaVisualViewModel gachaVisualViewModel)
        {
            if (gachaVisualViewModel.OneButtonGroup)
            {
                _buttonTwoGroupNode.gameObject.SetActive(false);
                _buttonOneGroupNode.gameObject.SetActive(true);
                SetButtonOne(gachaVisualViewModel.SingleButton);
            }
            else
            {
                _buttonTwoGroupNode.gameObject.SetActive(true);
                _buttonOneGroupNode.gameObject.SetActive(false);
                SetButtonTwo(gachaVisualViewModel);
            }
        }

        /// <summary>
        /// Fills slot C. The ConsumedTimes subscription rewrites the times text on every later
        /// change. The direct call after it writes the current value, so the text is correct even
        /// if the stream sends nothing at once.
        /// </summary>
        private void SetButtonOne(IGachaButtonListViewModel singleButton, bool shouldSubscribeButtonClick = true)
        {
            //１つのボタン
            _drawGachaNumberText2.text = string.Format(GACHA_BUTTON_TEXT_FORMAT, singleButton.DrawCountAtOnce);
            SetValueText(_currencyNumberText2, _freeGachaText2, singleButton.RequireCurrency);
            SetGachaIcon(_gachaIcon4, singleButton.IconID1);
            SetGachaIcon(_gachaIcon5, singleButton.IconID2);
            SetCurrencyIcon(_currencyIcon2, singleButton.CurrencyIconID);

            singleButton.ConsumedTimes.Subscribe(consumedTimes => SetGachaTimeText(_gachaTimesText2,
                _gachaTimesText2Object,
                singleButton.IsTimesRemain, consumedTimes, singleButton.MaxTimes)).AddTo(this);

            SetGachaTimeText(_gachaTimesText2, _gachaTimesText2Object, singleButton.IsTimesRemain,
                singleButton.ConsumedTimes.Value,
                singleButton.MaxTimes);

            // With false, the labels are refreshed but the existing click subscription, if any,
            // stays in place.
            if (!shouldSubscribeButtonClick) return;

            _drawGachaButton2Disposable?.Dispose();

            // SetButtonParameter must run before OnClickButton. Any popup stream the view model
            // fires in response then reads this button's cost, count, currency and ID, not those
            // of the button pressed earlier.
            _drawGachaButton2Disposable = _drawGachaButton2.OnClickAsObservable(30).Subscribe(_ =>
                {
                    SetButtonParameter(singleButton);
                    singleButton.OnClickButton();
                })
                .AddTo(this);
        }

        /// <summary>
        /// The continuity button fills slot A and the one-shot button fills slot B, both with the
        /// same subscribe flag.
        /// </summary>
        private void SetButtonTwo(IGachaVisualViewModel gachaVisualViewModel, bool shouldSubscribeButtonClick = true)
        {
            SetContinuityGachaButton(gachaVisualViewModel.ContinuityButton, shouldSubscribeButtonClick);
            SetOneShotGachaButton(gachaVisualViewModel.OneShotButton, shouldSubscribeButtonClick);
        }

        /// <summary>
        /// Fills slot B the same way SetButtonOne fills slot C: texts and icons first, then the
        /// times text, then the click handler that snapshots this button's parameters.
        /// </summary>
        private void SetOneShotGachaButton(IGachaButtonListViewModel oneShotGachaButton,
            bool shouldSubscribeButtonClick = true)
        {
            //1単発のボタン
            _drawGachaNumberText1.text = string.Format(GACHA_BUTTON_TEXT_FORMAT, oneShotGachaButton.DrawCountAtOnce);
            SetValueText(_currencyNumberText1, _freeGachaText1, oneShotGachaButton.RequireCurrency);
            SetGachaIcon(_gachaIcon2, oneShotGachaButton.IconID1);
            SetGachaIcon(_gachaIcon3, oneShotGachaButton.IconID2);
            SetCurrencyIcon(_currencyIcon1, oneShotGachaButton.CurrencyIconID);

            oneShotGachaButton.ConsumedTimes.Subscribe(consumedTimes => SetGachaTimeText(_gachaTimesText1,
                _gachaTimesText1Object,
                oneShotGachaButton.IsTimesRemain, consumedTimes, oneShotGachaButton.MaxTimes)).AddTo(this);
            SetGachaTimeText(_gachaTimesText1, _gachaTimesText1Object, oneShotGachaButton.IsTimesRemain,
                oneShotGachaButton.ConsumedTimes.Value,
                oneShotGachaButton.MaxTimes);

            if (!shouldSubscribeButtonClick) return;

            _drawGachaButton1Disposable?.Dispose();

            _drawGachaButton1Disposable = _drawGachaButton1.OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    SetButtonParameter(oneShotGachaButton);
                    oneShotGachaButton.OnClickButton();
                })
                .AddTo(this);
        }

        /// <summary>
        /// Fills slot A the same way, with the model's ContinuityButton.
        /// </summary>
        private void SetContinuityGachaButton(IGachaButtonListViewModel continuityGachaButton,
            bool shouldSubscribeButtonClick = true)
        {
            //1連続のボタン
            _drawGachaNumberText0.text = string.Format(GACHA_BUTTON_TEXT_FORMAT, continuityGachaButton.DrawCountAtOnce);
            SetValueText(_currencyNumberText0, _freeGachaText0, continuityGachaButton.RequireCurrency);
            SetGachaIcon(_gachaIcon0, continuityGachaButton.IconID1);
            SetGachaIcon(_gachaIcon1, continuityGachaButton.IconID2);
            SetCurrencyIcon(_currencyIcon0, continuityGachaButton.CurrencyIconID);

            continuityGachaButton.ConsumedTimes.Subscribe(consumedTimes =>
                SetGachaTimeText(_gachaTimesText0, _gachaTimesText0Object, continuityGachaButton.IsTimesRemain,
                    consumedTimes, continuityGachaButton.MaxTimes)).AddTo(this);
            SetGachaTimeText(_gachaTimesText0, _gachaTimesText0Object, continuityGachaButton.IsTimesRemain,
                continuityGachaButton.ConsumedTimes.Value,
                continuityGachaButton.MaxTimes);

            if (!shouldSubscribeButtonClick) return;

            _drawGachaButton0Disposable?.Dispose();

            _drawGachaButton0Disposable = _drawGachaButton0.OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    SetButtonParameter(continuityGachaButton);
                    continuityGachaButton.OnClickButton();
                })
                .AddTo(this);
        }

        /// <summary>
        /// The last clicked button wins. For example, clicking a button with RequireCurrency 300
        /// and DrawCountAtOnce 10 leaves _needCurrency at 300 and _gachaCount at 10 until another
        /// button is clicked.
        /// </summary>
        private void SetButtonParameter(IGachaButtonListViewModel setButton)
        {
            _needCurrency = setButton.RequireCurrency;
            _gachaCount = setButton.DrawCountAtOnce;
            _gachaCurrencyType = setButton.CurrencyType;
            _currentGachaID = setButton.GachaID;
        }

        /// <summary>
        /// Subscribes to every popup request stream of the view model. Each handler reads the state
        /// snapshotted at the most recent click.
        /// </summary>
        private void SubscribeOpenPopupIfNeeded(IGachaVisualViewModel gachaVisualViewModel)
        {
            //確認ポップアップを開くPopup（消費確認なし）
            _showCheckPopupDisposable?.Dispose();
            // Passes the snapshot, the live balance, the banner resource ID and the requested
            // times type back into the view model. It then opens GachaConfirmationTransition bound
            // to that same model.
            _showCheckPopupDisposable = gachaVisualViewModel
                .ShowCheckPopup
                .Subscribe(gachaTimesType =>
                {
                    gachaVisualViewModel.SetSelectedGachaPopupData(_gachaCurrencyType, _haveCurrency,
                        _needCurrency, _gachaCount, _bannerImageResourceID, gachaTimesType);
                    var transition = PopupController.Instance
                        .GetTransition<GachaConfirmationTransition>();
                    transition.Bind(gachaVisualViewModel);
                    TransitionController.Instance.Transition(transition);
                })
                .AddTo(this);

            _showNotEnoughPopupDisposable?.Dispose();
            // The currency type from the stream replaces the snapshot before the dialog is built,
            // so _haveCurrency inside the dialog reads the balance of that currency.
            _showNotEnoughPopupDisposable = gachaVisualViewModel
                .ShowNotEnoughPopup
                .Subscribe(gachaCurrencyType =>
                {
                    _gachaCurrencyType = gachaCurrencyType;
                    SetShowGachaNotEnoughPopupButton(gachaVisualViewModel);
                })
                .AddTo(this);

            _showCharacterEnoughPopupDisposable?.Dispose();
            // Each emission builds a new character-excess popup subscription, replacing the
            // previous one.
            _showCharacterEnoughPopupDisposable = gachaVisualViewModel
                .ShowCharacterEnoughPopup.Subscribe(_ =>
                {
                    SetShowCharacterEnoughPopupButton(gachaVisualViewModel);
                })
                .AddTo(this);

            _showEquipmentEnoughPopupDisposable?.Dispose();
            // Same as the character case, with the equipment-excess popup.
            _showEquipmentEnoughPopupDisposable = gachaVisualViewModel
                .ShowEquipmentEnoughPopup.Subscribe(_ =>
                {
                    SetShowEquipmentEnoughPopupButton(gachaVisualViewModel);
                })
                .AddTo(this);


            _showCountPopupDisposable?.Dispose();
            // Each request opens the count-excess popup, and any button closes the top popup. The
            // inner subscription from each emission lives until this view is destroyed.
            _showCountPopupDisposable = gachaVisualViewModel
                .ShowCountPopup.Subscribe(_ =>
                {
                    PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_COUNT_EXCESS).Subscribe(
                            selectType =>
                            {
                                PopupController.Instance.CloseStartAsCoroutine();
                            })
                        .AddTo(this);
                }).AddTo(this);

            _showTimesPopupDisposable?.Dispose();
            // Same pattern as the count popup, with POPUP_TIMES_EXCESS.
            _showTimesPopupDisposable = gachaVisualViewModel
                .ShowTimesPopup.Subscribe(_ =>
                {
                    PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_TIMES_EXCESS).Subscribe(
                            selectType =>
                            {
                                PopupController.Instance.CloseStartAsCoroutine();
                            })
                        .AddTo(this);
                }).AddTo(this);

            _showConsumptionConfirmGachaDisposable?.Dispose();
            // Builds a fresh confirmation model from the snapshot and the live balance. On OK, all
            // popups are closed through a coroutine before OnClickBuyGacha runs. A Success result
            // re-runs Initialize so that texts, times and handlers are rebuilt, while other
            // results and errors end the chain with no action.
            _showConsumptionConfirmGachaDisposable = gachaVisualViewModel.ShowConsumptionConfirmGacha.Subscribe(
                gachaTimesType =>
                {
                    var viewModel = new ConsumptionConfirmGachaViewModel(_gachaCurrencyType, gachaTimesType,
                        _haveCurrency, _needCurrency, _gachaCount);

                    viewModel.OnClickOkButton.SelectMany(_ =>
                            Observable.FromCoroutine(PopupController.Instance.CloseAll))
                        .SelectMany(_ => gachaVisualViewModel.OnClickBuyGacha(gachaTimesType))
                        .Subscribe(result =>
                        {
                            if (result == ReceivedGachaResultType.Success)
                            {
                                Initialize(gachaVisualViewModel);
                            }
                        }, ex => { });

                    // The OK chain is subscribed before the transition opens, so a press on the
                    // new dialog always finds a listener.
                    var transition = PopupController.Instance.GetTransition<ConsumptionConfirmGachaTransition>();
                    transition.Bind(viewModel);
                    TransitionController.Instance.Transition(transition);
                }).AddTo(this);
        }

        /// <summary>
        /// Opens the shortage dialog for the current _gachaCurrencyType, disposing any earlier one
        /// first.
        /// </summary>
        private void SetShowGachaNotEnoughPopupButton(IGachaVisualViewModel gachaVisualViewModel)
        {
            _popupNotEnoughDisposable?.Dispose();

            // Gold uses its own popup, whose body is formatted with the gold balance. Any button
            // press only closes it.
            if (_gachaCurrencyType == GachaCurrencyType.Gold)
            {
                _popupNotEnoughDisposable = Observable.ReturnUnit()
                    .OpenAndCloseCommonPopup(
                        POPUP_NOT_ENOUGH_GOLD_ID,
                        t =>
                        {
                            t.FormatBodyText(_haveCurrency.ToString());
                        })
                    .Subscribe(_ => { }, Debug.LogException)
                    .AddTo(this);
            }
            else
            {
                // For the other currencies, the display name fills the title and the first two
                // body slots, and the balance fills the third. Only Button2 passes the filter
                // below.
                _popupNotEnoughDisposable = Observable.ReturnUnit()
                    .OpenAndCloseCommonPopup(
                        POPUP_NOT_ENOUGH,
                        t =>
                        {
                            var messageCurrencyType = _gachaCurrencyType.ToDisplayName();
                            t.FormatTitleText(messageCurrencyType);
                            t.FormatBodyText(messageCurrencyType, messageCurrencyType, _haveCurrency.ToString());
                        })
                    //ボタン２があったら、ショップに飛ぶ
                    .Where(button => button == CommonPopup.SelectType.Button2)
                    .Subscribe(_ =>
                    {
                        // All popups are closed before navigating to the currency shop. Every
                        // other button has already closed the dialog through
                        // OpenAndCloseCommonPopup.
                        PopupController.Instance.CloseAllStartAsCoroutine();
                        gachaVisualViewModel.OnClickCurrencyShopButton();
                    }, Debug.LogException)
                    .AddTo(this);
            }
        }

        /// <summary>
        /// Every button closes all popups. Button1 then leads to character sale and Button2 to
        /// character enhancement, while any other select type only closes.
        /// </summary>
        private void SetShowCharacterEnoughPopupButton(IGachaVisualViewModel gachaVisualViewModel)
        {
            _popupCharacterExcessDisposable?.Dispose();

            _popupCharacterExcessDisposable = PopupController.Instance
                .ObservableCommonPopupSelectButton(POPUP_CHARACTER_EXCESS)
                .Subscribe(selectType =>
                {
                    PopupController.Instance.CloseAllStartAsCoroutine();
                    switch (selectType)
                    {
                        //ボタン１
                        case CommonPopup.SelectType.Button1:
                            gachaVisualViewModel.OnClickCharacterSaleButton();
                            break;
                        //ボタン2
                        case CommonPopup.SelectType.Button2:
                            gachaVisualViewModel.OnClickCharacterEnhancementButton();
                            break;
                    }
                })
                .AddTo(this);
        }

        /// <summary>
        /// Mirrors the character case: Button1 leads to equipment sale, Button2 to equipment
        /// enhancement, and every press closes all popups first.
        /// </summary>
        private void SetShowEquipmentEnoughPopupButton(IGachaVisualViewModel gachaVisualViewModel)
        {
            _popupEquipmentExcessDisposable?.Dispose();

            _popupEquipmentExcessDisposable = PopupController.Instance
                .ObservableCommonPopupSelectButton(POPUP_EQUIPMENT_EXCESS)
                .Subscribe(selectType =>
                {
                    PopupController.Instance.CloseAllStartAsCoroutine();
                    switch (selectType)
                    {
                        //ボタン１
                        case CommonPopup.SelectType.Button1:
                            gachaVisualViewModel.OnClickEquipmentSaleButton();
                            break;
                        //ボタン2
                        case CommonPopup.SelectType.Button2:
                            gachaVisualViewModel.OnClickEquipmentEnhancementButton();
                            break;
                    }
                })
                .AddTo(this);
        }

        /// <summary>
        /// A null or empty ID hides the icon. Otherwise the icon is shown at once and receives its
        /// sprite when the asynchronous load emits.
        /// </summary>
        private void SetGachaIcon(Image gachaIcon, string iconId)
        {
            //アイコンがなかったら非表示にする
            if (string.IsNullOrEmpty(iconId))
            {
                gachaIcon.gameObject.SetActive(false);
            }
            else
            {
                gachaIcon.gameObject.SetActive(true);
                GachaIconLoader.LoadGachaIconImage(iconId).Subscribe(sprite =>
                {
                    gachaIcon.sprite = sprite;

                    //GachaImageはnullの時もあるので
                    gachaIcon.gameObject.SetActive(!string.IsNullOrEmpty(iconId));
                }).AddTo(this);
            }
        }

        /// <summary>
        /// The icon stays hidden until the load emits and is then shown with the new sprite. If the
        /// load never emits, it stays hidden.
        /// </summary>
        private void SetCurrencyIcon(Image valueIcon, string iconId)
        {
            valueIcon.gameObject.SetActive(false);
            CommonIconLoader.LoadCurrencyIconImage(iconId).Subscribe(sprire =>
            {
                valueIcon.sprite = sprire;
                valueIcon.gameObject.SetActive(true);
            }).AddTo(this);
        }

        /// <summary>
        /// A cost of 0 hides the number and shows the free text instead. A cost of 300 shows "300"
        /// and hides the free text.
        /// </summary>
        private void SetValueText(Text valueText, Text freeText, int valueNumberText)
        {
            //0のとき費用無料
            if (valueNumberText == 0)
            {
                valueText.gameObject.SetActive(false);
                freeText.gameObject.SetActive(true);
            }
            //0以外の時は表示する
            else
            {
                valueText.gameObject.SetActive(true);
                freeText.gameObject.SetActive(false);
                valueText.text = valueNumberText.ToString();
            }
        }

        /// <summary>
        /// If the button has no times limit, both the base and the text are hidden. Otherwise both
        /// are shown, and consumed 3 of max 10 is formatted through TIMES_TEXT_FORMAT.
        /// </summary>
        private void SetGachaTimeText(Text _gachaTimeText, GameObject baseObject, bool gachaTimesBool,
            int gachaTimeText,
            int maxGachaTimeText)
        {
            //回数が存在しないのでBaseと共に消す
            if (!gachaTimesBool)
            {
                baseObject.SetActive(false);
                _gachaTimeText.gameObject.SetActive(false);
            }
            //回数が無制限ではない時、回数を表示する
            else
            {
                baseObject.SetActive(true);
                _gachaTimeText.text = string.Format(TIMES_TEXT_FORMAT, gachaTimeText, maxGachaTimeText);
                _gachaTimeText.gameObject.SetActive(true);
            }
        }
    }
}
