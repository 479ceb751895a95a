/*
 * Drives the present box popup, which has three tabs: pending presents, summon tickets, and
 * received history. Each tab is backed by a list view model and paged at NODE_COUNTIN_PAGE
 * entries. Bind only stores the view model, and Unity's Start does all the wiring, so Bind must
 * run before Start. Enabling a tab's slide list rebuilds the shared page count and pager. Those
 * subscriptions live in _subscriptions and are cleared on every switch, so only the latest tab
 * drives the pager. List counts control the empty texts, the badges, whether the all-receive
 * button can be pressed, and the total text. View model signals open common popups whose button
 * choices go back to the view model or close popups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Present;
using UI.Scripts.PageViewModels.Present;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Present
{
    public class PresentMainView : Parts.Popup
    {
        /// <summary>
        /// A single page size is used both for computing the page count and for the offset of each
        /// page's slice.
        /// </summary>
        public const int NODE_COUNTIN_PAGE = 50;
        /// <summary>
        /// These popup IDs tell PopupController.ObservableCommonPopupSelectButton which common
        /// popup's button presses to listen for.
        /// </summary>
        private const int EXPIRED_POPUP_ID = 94;
        private const int POPUP_CHARACTER_EXCESS = 91;
        private const int POPUP_EQUIPMENT_EXCESS = 92;
        private const int POPUP_ITEM_EXCESS = 93;
        private const string OPEN_ANIMATION_NAME = "SubPageIndexAnimation_Open";
        private const string CLOSE_ANIMATION_NAME = "SubPageIndexAnimation_Close";
        /// <summary>
        /// This resource ID is passed to CommonIconLoader.LoadOtherIconImage to fetch the badge
        /// sprite.
        /// </summary>
        public const int OTHER_ICON_BADGE_RESOURCE_ID = 2;

        [SerializeField]
        private Animator _openCloseAnimation;

        [SerializeField]
        private Button _closeButton;

        [SerializeField]
        private NodeFactory _presentItemSlideList;

        [SerializeField]
        private NodeFactory _summonTicketSlideList;

        [SerializeField]
        private NodeFactory _receivedHistorySlideList;

        [SerializeField]
        private NodeFactory _pagerNode;

        [SerializeField]
        private Text _presentCountText;

        [SerializeField]
        private GameObject _presentBadge;

        [SerializeField]
        private GameObject _summonTicketBadge;

        [SerializeField]
        private GameObject _presentNothingText;

        [SerializeField]
        private GameObject _summonTicketNothingText;

        [SerializeField]
        private GameObject _receivedHistoryNothingText;

        [SerializeField]
        private Button _allReceiveButton;

        /// <summary>
        /// Set only by Bind. Start reads it immediately, so Start running before Bind throws.
        /// </summary>
        private IPresentMainViewModel _viewModel;

        /// <summary>
        /// One page count is shared by all tabs; each freshly created pager is bound to it.
        /// InitializeSlideList writes it with SetValueAndForceNotify, so an unchanged count still
        /// notifies the pager.
        /// </summary>
        private readonly ReactiveProperty<int> _pageCount = new ReactiveProperty<int>();

        /// <summary>
        /// Holds only the current tab's list and pager subscriptions. CompositeDisposable.Clear
        /// disposes them and leaves the container usable for the next tab.
        /// </summary>
        private readonly CompositeDisposable _subscriptions = new CompositeDisposable();

        /// <summary>
        /// Each handle is kept so that re-subscribing first disposes the earlier subscription
        /// instead of stacking handlers.
        /// </summary>
        private IDisposable _showCharacterEnoughPopupDisposable;
        private IDisposable _showEquipmentEnoughPopupDisposable;
        private IDisposable _popupCharacterExcessDisposable;
        private IDisposable _popupEquipmentExcessDisposable;
        private IDisposable _showItemEnoughPopupDisposable;
        private IDisposable _popupItemExcessDisposable;

        // UnityEvent.OnEnable()はプレハブから生成した直後に呼ばれるため、
        // 最初に一度表示を更新するためにOnEnableAsObservableを作る
        private static IObservable<Unit> OnEnableAsObservable(GameObject go)
        {
            // If the object is already active when subscribed, StartWith emits once immediately.
            // Without this, a tab that is already showing in Start would never be initialised,
            // because its OnEnable has already happened.
            return
                go.activeInHierarchy
                    ? go.OnEnableAsObservable().StartWith(Unit.Default)
                    : go.OnEnableAsObservable();
        }
        // 非表示の状態で購読を開始した場合にも、一度表示を更新するためにOnDisableAsObservableを作る
        private static IObservable<Unit> OnDisableAsObservable(GameObject go)
        {
            // This mirrors OnEnableAsObservable. An object that is inactive at subscription time
            // emits one value immediately, so the hidden state is applied at once.
            return
                !go.activeInHierarchy
                    ? go.OnDisableAsObservable().StartWith(Unit.Default)
                    : go.OnDisableAsObservable();
        }

        // アセットバンドルの画像取得
        private void LoadAssetBundlesImages()
        {
            // One loaded sprite is assigned to both the present badge and the summon ticket badge.
            CommonIconLoader
                .LoadOtherIconImage(OTHER_ICON_BADGE_RESOURCE_ID)
                .Subscribe(sprite =>
                {
                    _presentBadge.GetComponent<Image>().sprite = sprite;
                    _summonTicketBadge.GetComponent<Image>().sprite = sprite;
                })
                .AddTo(this);
        }

        private void Start()
        {
            // Each click runs PopupController.Instance.Close as a coroutine observable; the inner
            // subscription is also tied to this view.
            _closeButton
                .OnClickAsObservable()
                .Subscribe(__ => Observable
                    .FromCoroutine(PopupController.Instance.Close)
                    .Subscribe()
                    .AddTo(this))
                .AddTo(this);
            LoadAssetBundlesImages();
            // The button's interactable state follows the present count: 0 gives false, so the
            // button cannot be pressed, and 3 gives true. Summon tickets are not counted here.
            _viewModel.PresentListViewModel.Count
                .Select(count => count > 0) //数が0以下だったら受け取れないボタンを押せないようにする
                .SubscribeToInteractable(_allReceiveButton);
            _allReceiveButton
                .OnClickAsObservable()
                .Subscribe(__ => _viewModel.OnClickAllReceive())
                .AddTo(this);
            // Each tab initialises when its slide list is enabled. If several lists are active
            // when Start runs, they initialise in this order, and the last one's pager and
            // _allReceiveButton state remain, because each initialisation clears _subscriptions
            // and recreates the pager.
            OnEnableAsObservable(_presentItemSlideList.gameObject)
                .Subscribe(_ => InitializePresentSlideList())
                .AddTo(this);
            OnEnableAsObservable(_summonTicketSlideList.gameObject)
                .Subscribe(_ => InitializeSummonTicketSlideList())
                .AddTo(this);
            OnEnableAsObservable(_receivedHistorySlideList.gameObject)
                .Subscribe(_ => InitializeReceivedPresentSlideList())
                .AddTo(this);
            // ToReadOnlyReactiveProperty keeps the latest emptiness value so
            // SetNoneNotificationObservable can read .Value when the list is re-enabled. The
            // property is disposed together with this view.
            var presentListIsEmpty = _viewModel.PresentListViewModel.Count.Select(count => count <= 0).ToReadOnlyReactiveProperty().AddTo(this);
            SetNoneNotificationObservable(presentListIsEmpty, _presentItemSlideList, _presentNothingText);
            // The badge is visible whenever the present list is non-empty, independent of which
            // tab is open.
            SetExistsNotificationObservable(presentListIsEmpty, _presentBadge);
            var summonTicketListIsEmpty = _viewModel.SummonTicketListViewModel.Count.Select(count => count <= 0).ToReadOnlyReactiveProperty().AddTo(this);
            SetNoneNotificationObservable(summonTicketListIsEmpty, _summonTicketSlideList, _summonTicketNothingText);
            SetExistsNotificationObservable(summonTicketListIsEmpty, _summonTicketBadge);
            var receivedHistoryIsEmpty = _viewModel.ReceivedHistoryListViewModel.Count.Select(count => count <= 0).ToReadOnlyReactiveProperty().AddTo(this);
            // Received history gets an empty-text binding but no badge.
            SetNoneNotificationObservable(receivedHistoryIsEmpty, _receivedHistorySlideList, _receivedHistoryNothingText);
            //有効期限が切れる場合
            _viewModel.OnShowPopupExpiredObservable
                .Subscribe(_ =>
                {
                    // Each expiry signal calls OpenExpiredPopup, which adds a new popup button
                    // subscription.
                    OpenExpiredPopup();
                }).AddTo(this);
            // キャラク所持数が足りない場合のポップアップ
            if (_showCharacterEnoughPopupDisposable != null)
            {
                _showCharacterEnoughPopupDisposable.Dispose();
            }
            // Each ShowCharacterEnoughPopup signal re-arms the handler for the character capacity
            // popup, replacing the previous handler inside SetShowCharacterEnoughPopupButton.
            _showCharacterEnoughPopupDisposable = _viewModel.ShowCharacterEnoughPopup
                .Subscribe(_ =>
                {
                    SetShowCharacterEnoughPopupButton(_viewModel);
                }).AddTo(this);
            // 装備所持数が足りない場合のポップアップ
            if (_showEquipmentEnoughPopupDisposable != null)
            {
                _showEquipmentEnoughPopupDisposable.Dispose();
            }
            _showEquipmentEnoughPopupDisposable = _viewModel.ShowEquipmentEnoughPopup
                .Subscribe(_ =>
                {
                    SetShowEquipmentEnoughPopupButton(_viewModel);
                }).AddTo(this);
            // アイテム所持数が足りない場合のポップアップ
            if (_showItemEnoughPopupDisposable != null)
            {
                _showItemEnoughPopupDisposable.Dispose();
            }
            _showItemEnoughPopupDisposable = _viewModel.ShowItemEnoughPopup
                .Subscribe(_ =>
                {
                    // The item variant needs no view model, because every button only closes the
                    // popup.
                    SetShowItemEnoughPopupButton();
                });
            //受け取り品の数
            var presentCount = PresentCountAsObservable().TakeUntilDestroy(this);
            // The text shows presents plus summon tickets, for example 3 + 2 displays "5".
            presentCount.SubscribeToText(_presentCountText);
            // Skip(1) ignores the first combined value, so a box that is empty when it opens does
            // not trigger a refresh. A later drop to zero does refresh the notification summary,
            // for example going from 1 + 0 to 0 + 0 after receiving.
            presentCount.Skip(1).Subscribe(count => UpdateNotificationSummary(count == 0)); //初期化時以外に0になったらは通知欄を最新化する
        }

        private IObservable<int> PresentCountAsObservable()
        {
            // CombineLatest emits only after both counts have produced a value, and then on every
            // change of either one.
            return
                _viewModel.PresentListViewModel.Count.CombineLatest(
                    _viewModel.SummonTicketListViewModel.Count,
                    (l, r) => l + r
                );
        }

        private void UpdateNotificationSummary(bool shouldUpdate)
        {
            if (shouldUpdate)
            {
                // The refresh observable is subscribed without handlers, so its result and any
                // error are not observed here.
                Program.Scripts.Domains.MyData.MyData.NotificationSummaryData.RefreshNotificationSummary().Subscribe();
            }
        }

        private void SetShowCharacterEnoughPopupButton(IPresentMainViewModel viewModel)
        {
            // Disposing the previous subscription first keeps repeated signals from leaving
            // several handlers alive, each of which would call the view model again on one press.
            if (_popupCharacterExcessDisposable != null)
            {
                _popupCharacterExcessDisposable.Dispose(); //更新前に一時購読破棄
            }
            _popupCharacterExcessDisposable = PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_CHARACTER_EXCESS)
                .Subscribe(selectType =>
                {
                    switch (selectType)
                    {
                        // Close only closes the top popup. Both action buttons close all popups,
                        // because the view model then moves to another screen.
                        case SelectType.Close:
                            PopupController.Instance.CloseStartAsCoroutine();
                            break;
                        case SelectType.Button1: //売却
                            viewModel.OnClickCharacterSaleButton();
                            PopupController.Instance.CloseAllStartAsCoroutine();
                            break;
                        case SelectType.Button2: //強化
                            viewModel.OnClickCharacterEnhancementButton();
                            PopupController.Instance.CloseAllStartAsCoroutine();
                            break;
                    }
                }).AddTo(this);
        }
        private void SetShowEquipmentEnoughPopupButton(IPresentMainViewModel viewModel)
        {
            if (_popupEquipmentExcessDisposable != null)
            {
                _popupEquipmentExcessDisposable.Dispose(); //更新前に一時購読破棄
            }
            _popupEquipmentExcessDisposable = PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_EQUIPMENT_EXCESS)
                .Subscribe(selectType =>
                {
                    switch (selectType)
                    {
                        case SelectType.Close:
                            PopupController.Instance.CloseStartAsCoroutine();
                            break;
                        case SelectType.Button1: //売却
                            PopupController.Instance.CloseAllStartAsCoroutine();
                            viewModel.OnClickEquipmentSaleButton();
                            break;
                        case SelectType.Button2: //強化
                            PopupController.Instance.CloseAllStartAsCoroutine();
                            viewModel.OnClickEquipmentEnhancementButton();
                            break;
                    }
                }).AddTo(this);
        }
        private void SetShowItemEnoughPopupButton()
        {
            if (_popupItemExcessDisposable != null)
            {
                _popupItemExcessDisposable.Dispose(); //更新前に一時購読破棄
           }
            _popupItemExcessDisposable = PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_ITEM_EXCESS)
                .Subscribe(selectType =>
                {
                    // Any button, including close, just closes the top popup.
                    PopupController.Instance.CloseStartAsCoroutine();
                }).AddTo(this);
        }
        private void InitializePresentSlideList()
        {
            var presentListViewModel = _viewModel.PresentListViewModel;
            InitializeSlideList(presentListViewModel);
            ResetPager(presentListViewModel, _presentItemSlideList);
            // Only the presents tab shows the all-receive button; the other two tabs hide it.
            _allReceiveButton.gameObject.SetActive(true);
        }

        private void InitializeSummonTicketSlideList()
        {
            var summonTicketListViewModel = _viewModel.SummonTicketListViewModel;
            InitializeSlideList(summonTicketListViewModel);
            ResetPager(summonTicketListViewModel, _summonTicketSlideList);
            _allReceiveButton.gameObject.SetActive(false);
        }

        private void InitializeReceivedPresentSlideList()
        {
            var receivedHistoryListViewModel = _viewModel.ReceivedHistoryListViewModel;
            InitializeSlideList(receivedHistoryListViewModel);
            ResetPager(receivedHistoryListViewModel, _receivedHistorySlideList);
            _allReceiveButton.gameObject.SetActive(false);
        }

        private void InitializeSlideList(IListViewModel<IPresentViewModel> listViewModel)
        {
            // This clears the previous tab's page count and pager subscriptions before the new tab
            // adds its own. Without it, an earlier tab would keep writing into the shared pager.
            _subscriptions.Clear();
            // The page count is recomputed only when the list reports an update; it reads
            // Count.Value at that moment, so a change in Count alone does not trigger it.
            listViewModel.OnUpdateListAsObservable()
                .Select(_ => listViewModel.Count.Value) 
                .Subscribe(count => _pageCount.SetValueAndForceNotify((count - 1) / NODE_COUNTIN_PAGE + 1)) //ページ数を設定
                .AddTo(_subscriptions);
        }

        private void ResetPager(
            IListViewModel<IPresentViewModel> expirationListViewModel,
            NodeFactory slideListNode
        )
        {
            // The existing pager is destroyed before Instance is read again, so the new tab binds
            // a fresh pager to _pageCount.
            _pagerNode.Destroy();
            var pager = _pagerNode.Instance.GetComponent<Pager>();
            pager.Bind(_pageCount);

            pager.CurrentPageIndex
                .Where(index => index != -1) 
                .Merge(expirationListViewModel.OnUpdateListAsObservable().Select(_ => pager.CurrentPageIndex.Value)) //リストが更新されたときにページを初期化
                .Subscribe(pageIndex =>
                {
                    var slideList = slideListNode.Instance.GetComponent<SlideListIView>();
                    // The old page's nodes are removed before binding, so entries from the
                    // previous page or tab do not remain.
                    slideList.ClearNodes();
                
                    // For example, page index 2 gives an offset of 100, and up to 50 view models
                    // are requested starting at entry 100.
                    var indexOffset = pageIndex * NODE_COUNTIN_PAGE;
                    var viewModels = expirationListViewModel.CreateViewModelList(indexOffset, NODE_COUNTIN_PAGE);
                    slideList.Bind(viewModels);
                }).AddTo(_subscriptions);
        }

        /// <summary>
        /// Three sources are merged: changes in emptiness, enabling the list (which re-reads the
        /// current emptiness), and disabling it (which forces false). The empty text therefore
        /// shows only while its tab is active and the list is empty.
        /// </summary>
        private void SetNoneNotificationObservable(ReadOnlyReactiveProperty<bool> isEmptyList, NodeFactory slideList, GameObject nothingText)
        {
            isEmptyList
                .Merge(
                    OnEnableAsObservable(slideList.gameObject).Select(_ => isEmptyList.Value),
                    OnDisableAsObservable(slideList.gameObject).Select(_ => false)
                )
                .Subscribe(isActiveKeepingNothingText => nothingText.gameObject.SetActive(isActiveKeepingNothingText)) //リストが空だったらお知らせなしのテキストを有効化
                .AddTo(this);
        }

        private void SetExistsNotificationObservable(ReadOnlyReactiveProperty<bool> isEmptyList, GameObject badge)
        {
            // The badge follows emptiness only, so it stays in step even while its tab is hidden.
            isEmptyList
                .Subscribe(isEmpty => badge.gameObject.SetActive(!isEmpty)) //リストが空だったらバッジを非表示
                .AddTo(this);
        }

        private void OpenExpiredPopup()
        {
            //EXPIRED_POPUP_IDのポップアップのボタンを押したときに再取得する
            PopupController.Instance.ObservableCommonPopupSelectButton(EXPIRED_POPUP_ID)
                .Subscribe(selectType =>
                {
                    // Any button closes the top popup and then asks the view model to reload.
                    PopupController.Instance.CloseStartAsCoroutine();
                    _viewModel.Reload();
                }).AddTo(this);
        }

        public PresentMainView()
        {
        }

        public void Bind(IPresentMainViewModel viewModel)
        {
            // Bind only stores the view model; the subscriptions are made later in Start, which
            // reads it.
            _viewModel = viewModel;
        }

        public override IEnumerator Open()
        {
            // The filter colour is set to fully transparent black, with alpha 0, before the open
            // animation plays.
            PopupController.Instance.ChangeFilterColor(new Color(0f, 0f, 0f, 0f)); // フィルタを消す 透明化
            yield return _openCloseAnimation.PlayAsync(OPEN_ANIMATION_NAME);
        }

        public override IEnumerator Close()
        {
            yield return _openCloseAnimation.PlayAsync(CLOSE_ANIMATION_NAME);

            // The popup is deactivated only after the close animation's yield returns.
            gameObject.SetActive(false);
        }
    }
}
