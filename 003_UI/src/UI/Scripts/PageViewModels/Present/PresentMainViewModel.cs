/*
 * Runs the present box screen. It keeps three reactive arrays (presents, summon tickets and
 * received history), each wrapped by a list view model. Card selections and the receive-all click
 * become receive requests, and each result is routed to popups, a sound effect and a reload. A
 * single flag, _presentReceivingProcessing, blocks a new receive while one is running, and each
 * path that sets it is expected to clear it. Selected tickets open a selection screen, summon
 * tickets are opened through SummonTicketComponent after a blockade check, and all other presents
 * go through PresentComponent.Receive. Overflow and expiry outcomes are only emitted on subjects
 * for the view to act on.
 */
using System;
using System.Linq;
using Program.Scripts.Components.Character;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Components.FunctionBlockade;
using Program.Scripts.Components.Present;
using Program.Scripts.Components.SummonTicket;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.FunctionBlockade;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Present;
using Program.Scripts.Domains.Present.ReceivedHistory;
using Program.Scripts.Domains.SelectedTicket;
using Program.Scripts.Domains.SummonTicket;
using Program.Scripts.Exceptions;
using UI.Scripts.Common.Popup;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Present;
using UI.Scripts.Interfaces.SelectScreen;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Episode;
using UI.Scripts.PageTransitions.Equipment;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageTransitions.Unit;
using UI.Scripts.PageViewModels.SelectedTicket;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Popup;
using UI.Scripts.Popup.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;
using PresentContent = Program.Scripts.Domains.Present.PresentContent;

namespace UI.Scripts.PageViewModels.Present
{
    public class PresentMainViewModel : IPresentMainViewModel
    {
        /// <summary>
        /// Common popup IDs passed to GetCommonPopupTransition, which returns the popup whose
        /// Formatter is set before the matching subject fires.
        /// </summary>
        private const int OVER_FLOWED_CHARACTER_BOX_POPUP_ID = 91;
        private const int OVER_FLOWED_EQUIPMENT_BOX_POPUP_ID = 92;
        private const int OVER_FLOWED_ITEM_BOX_POPUP_ID = 93;
        /// <summary>
        /// ID of the episode release popup; also used to subscribe to that popup's button selection
        /// in SetEpisodePopupButton.
        /// </summary>
        private const int POPUP_RELEASE_CHARECTER_EPISODE = 308;
        /// <summary>
        /// Reload refreshes the lists by assigning a new array to Value on these properties. The
        /// list view models built in the constructor take these same property instances.
        /// </summary>
        private readonly ReactiveProperty<Program.Scripts.Domains.Present.Present[]> _presentList;
        private readonly PresentCardListViewModel _presentCardListViewModel;
        private readonly ReactiveProperty<Program.Scripts.Domains.SummonTicket.SummonTicket[]> _summonTicketList;
        private readonly SummonTicketListViewModel _summonTicketListViewModel;
        private readonly ReactiveProperty<ReceivedHistory[]> _receivedHistoryList;
        private readonly ReceivedHistoryListViewModel _receivedHistoryListViewModel;
        /// <summary>
        /// The receive-all click goes through a subject so that the subscription in
        /// InitializeReceiveEvent reads the visible list at click time, not at construction.
        /// </summary>
        private readonly Subject<Unit> _onClickAllReceiveSubject;
        /// <summary>
        /// These four subjects carry outcomes the view must show. Nothing here opens those popups
        /// directly.
        /// </summary>
        private readonly Subject<Unit> _showCharacterEnoughPopupSubject = new Subject<Unit>();
        private readonly Subject<Unit> _showEquipmentEnoughPopupSubject = new Subject<Unit>();
        private readonly Subject<Unit> _showItemEnoughPopupSubject = new Subject<Unit>();
        private readonly Subject<Unit> _onShowPopupExpired = new Subject<Unit>();
        /// <summary>
        /// Passed to the selection screen through Bind. Only a true value triggers Reload.
        /// </summary>
        private readonly Subject<bool> _selectedTicketUsed;
        /// <summary>
        /// Owner of every subscription made here through AddTo, so they are disposed together with
        /// this component.
        /// </summary>
        private readonly Component _parent;

        /// <summary>
        /// Guards against overlapping receives. DoReceive returns at once while it is true.
        /// </summary>
        private bool _presentReceivingProcessing;
        private IPresent[] _requestPresents;

        /// <summary>
        /// Each array is wrapped in its ReactiveProperty before the list view model that consumes
        /// it is built. InitializeReceiveEvent runs last because it subscribes to the Selection
        /// streams of those view models.
        /// </summary>
        public PresentMainViewModel(Program.Scripts.Domains.Present.Present[] presentList, Program.Scripts.Domains.SummonTicket.SummonTicket[] summonTicketList, ReceivedHistory[] receivedHistoryList, Component parent)
        {
            _parent = parent;
            _presentList = new ReactiveProperty<Program.Scripts.Domains.Present.Present[]>(presentList);
            _presentCardListViewModel = new PresentCardListViewModel(_presentList, parent);

            _summonTicketList = new ReactiveProperty<Program.Scripts.Domains.SummonTicket.SummonTicket[]>(summonTicketList);
            _summonTicketListViewModel = new SummonTicketListViewModel(_summonTicketList, parent);

            _receivedHistoryList = new ReactiveProperty<ReceivedHistory[]>(receivedHistoryList);
            _receivedHistoryListViewModel = new ReceivedHistoryListViewModel(_receivedHistoryList, parent);

            _onClickAllReceiveSubject = new Subject<Unit>();
            _selectedTicketUsed = new Subject<bool>();

            InitializeReceiveEvent();
        }

        public IObservable<Unit> ShowCharacterEnoughPopup => _showCharacterEnoughPopupSubject;
        public IObservable<Unit> ShowEquipmentEnoughPopup => _showEquipmentEnoughPopupSubject;
        public IObservable<Unit> ShowItemEnoughPopup => _showItemEnoughPopupSubject;
        public IObservable<Unit> OnShowPopupExpiredObservable => _onShowPopupExpired.AsObservable();

        public IListViewModel<IPresentViewModel> PresentListViewModel => _presentCardListViewModel;
        public IListViewModel<IPresentViewModel> SummonTicketListViewModel => _summonTicketListViewModel;
        public IListViewModel<IPresentViewModel> ReceivedHistoryListViewModel => _receivedHistoryListViewModel;
        /// <summary>
        /// Only emits on the subject. The list to receive is picked by the subscriber set up in
        /// InitializeReceiveEvent.
        /// </summary>
        public void OnClickAllReceive()
        {
            _onClickAllReceiveSubject.OnNext(Unit.Default);
        }

        private IObservable<Unit> OnClickAllReceiveAsObservable()
        {
            return _onClickAllReceiveSubject;
        }

        private void InitializeReceiveEvent()
        {
            // すべて受け取り除くプレゼントを対象に、受取を行う
            _presentCardListViewModel.Selection
                .Where(x => x != null)
                .Subscribe(DoSingleReceive).AddTo(_parent);

            // Summon ticket rows share the single receive path with present cards. Null selections
            // are dropped before DoSingleReceive, which relies on the array having a first
            // element.
            _summonTicketListViewModel.Selection
                .Where(x => x != null)
                .Subscribe(DoSingleReceive).AddTo(_parent);

            // Snapshots ViewPresentList at the moment of each click and hands it to DoAllReceive.
            OnClickAllReceiveAsObservable()
                .Select(_ => _presentCardListViewModel.ViewPresentList)
                .Subscribe(DoAllReceive).AddTo(_parent);

            // The selection screen reports through _selectedTicketUsed. False values are ignored,
            // and true refetches all three lists.
            _selectedTicketUsed
                .Where((bool x) => x)
                .Subscribe((bool _) => Reload()).AddTo(_parent);
        }

        /// <summary>
        /// Wraps the single present so that isSingleReceive keeps its default of true, which lets
        /// DoReceive check the ticket branches.
        /// </summary>
        private void DoSingleReceive(IPresent receivePresent)
        {
            DoReceive(new[] {receivePresent});
        }

        private void DoAllReceive(Program.Scripts.Domains.Present.Present[] receivePresents)
        {
            // 選択チケットと召喚チケットは受け取らずそのまま残す
            var noTouchPresent = receivePresents.Where(d => d.PresentContent.Type != PresentContent.PresentType.SelectedTicket &&
                                                            d.PresentContent.Type != PresentContent.PresentType.SummonTicket).ToArray();
            // Passing false skips the ticket branches in DoReceive, so the filtered array goes
            // straight to PresentComponent.Receive. If every present was a ticket, an empty array
            // is sent.
            DoReceive(noTouchPresent, false);
        }

        /// <summary>
        /// In single mode only the first element's type is examined to choose between the selected
        /// ticket, summon ticket and plain receive paths.
        /// </summary>
        private void DoReceive(IPresent[] receivePresents, bool isSingleReceive = true)
        {
            if (_presentReceivingProcessing)
            {
                return;
            }

            // Set before any branch so that a second selection arriving during the async work
            // below is ignored.
            _presentReceivingProcessing = true;

            if (isSingleReceive)
            {
                // 選択チケット
                var firstPresent = receivePresents.First();
                if (firstPresent.PresentContent.Type == PresentContent.PresentType.SelectedTicket)
                {
                    // Fetches blockade info. When tickets are blocked, popup variant A is shown
                    // and no transition happens. Otherwise the selection screen is bound to this
                    // present's ID and to _selectedTicketUsed.
                    GetFunctionBlockadeComponent.Instance.GetFunctionBlockadeList().Subscribe((FunctionBlockadeInfo info) =>
                    {
                        if(info.IsBlockTicket()) {
                            BlockadeFunctionPopup.OpenFunctionBlockadePopupA(BlockadePopupType.Ticket);
                            return;
                        }
                        var transition = PopupController.Instance.GetTransition<SelectScreenTransition>();
                        transition.Bind(firstPresent.ID.Value, _selectedTicketUsed);
                        TransitionController.Instance.Transition(transition);
                        return;
                    });
                    // Cleared right after subscribing, so the guard covers only the synchronous
                    // part of this branch.
                    _presentReceivingProcessing = false;
                    return;
                }

                // 召喚チケット
                if (firstPresent.PresentContent.Type == PresentContent.PresentType.SummonTicket)
                {
                    // The flag stays set here. CheckBlockageAndOpenSummomTicket clears it in each
                    // of its callbacks.
                    CheckBlockageAndOpenSummomTicket(receivePresents);
                    return;
                }
            }

            //ローディングピッカー
            var receiveShortLoadingObject = LoadingShortTransition.StartLoading(true);

            // プレゼント受取API実行
            var presentComponent = PresentComponent.Instance;
            // Both callbacks end the loading indicator before anything else and clear the flag
            // last.
            presentComponent.Receive(receivePresents).Subscribe(
                result =>
                {
                    LoadingShortTransition.EndLoading(receiveShortLoadingObject);
                    // The original request array is passed along because the over-limit handling
                    // checks its length.
                    OnReceiveResult(receivePresents, result);
                    _presentReceivingProcessing = false;
                }, ex =>
                {
                    PlaySE(SoundTypeCommon.CommonSE1);
                    //ローディングピッカー終了
                    LoadingShortTransition.EndLoading(receiveShortLoadingObject);
                    // Failures are wrapped in PresentClaimException and shown with code 0, after
                    // the CommonSE1 sound.
                    ErrorPopupController.ShowErrorPopup(new PresentClaimException(ex), 0);
                    _presentReceivingProcessing = false;
                }).AddTo(_parent);
        }

        /// <summary>
        /// Keeps one loading indicator open across two async steps: the blockade lookup, then the
        /// ticket open for the first present's ID. Each terminal callback ends the indicator and
        /// clears the guard flag. Blocked tickets show popup variant B, whereas the selected ticket
        /// path uses variant A.
        /// </summary>
        private void CheckBlockageAndOpenSummomTicket(IPresent[] receivePresents)
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);

            GetFunctionBlockadeComponent.Instance.GetFunctionBlockadeList().Subscribe((FunctionBlockadeInfo info) =>
            {
                if(info.IsBlockTicket()) {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    _presentReceivingProcessing = false;
                    BlockadeFunctionPopup.OpenFunctionBlockadePopupB(BlockadePopupType.Ticket);
                    return;
                }
                var summonTicketComponent = SummonTicketComponent.Instance;

                // Only the first present's ID is opened, matching DoReceive, which also looks only
                // at the first element.
                summonTicketComponent.Open(receivePresents.First().ID.Value).Subscribe(ticketResult =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ShowPopupByResultInSummonTicket(ticketResult);
                    _presentReceivingProcessing = false;
                }, ex =>
                {
                    PlaySE(SoundTypeCommon.CommonSE1);
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    Debug.LogError("Failed to Open Summon Ticket - Gacha:" + ex.Message);
                    _presentReceivingProcessing = false;
                    // After logging and cleanup, the exception is rethrown from inside the error
                    // handler.
                    throw ex;
                });
                return;
            }, ex =>
            {
                LoadingShortTransition.EndLoading(shortLoadingObject);
                _presentReceivingProcessing = false;
                return;
            });
        }

        /// <summary>
        /// 召喚チケットのResponseにより実行するPopupを変更する処理
        /// </summary>
        private void ShowPopupByResultInSummonTicket(SelectedTicketResult ticketResult)
        {
            // CommonSE1 is the default sound. Only a successful open switches it to CommonSE3, and
            // exactly one sound plays after the switch for every result type.
            var commonSeType = SoundTypeCommon.CommonSE1;
            switch (ticketResult.ResultType)
            {
                case SelectedTicketResultType.Success:
                    var viewModel = new SelectedTicketResultViewModel(ticketResult);
                    // The transition is chosen by the goods type of the result, then shown, and
                    // the lists are reloaded.
                    var goodsTransition = GetTranstionByGoodsType(viewModel);
                    TransitionController.Instance.Transition(goodsTransition);
                    Reload();
                    commonSeType = SoundTypeCommon.CommonSE3;
                    break;
                case SelectedTicketResultType.CharacterOverLimit:
                    var overflowCharacterBox = PopupController.Instance.GetCommonPopupTransition(OVER_FLOWED_CHARACTER_BOX_POPUP_ID);

                    // Both flags are false, so the character overflow popup reports no equipment
                    // or item overflow for a ticket open.
                    overflowCharacterBox.Formatter = new OverflowCharacterBoxPopupFormatter(
                        false,
                        false
                    );
                    _showCharacterEnoughPopupSubject.OnNext(Unit.Default);
                    break;
                case SelectedTicketResultType.EquipmentOverLimit:
                    var overflowEquipmentBox = PopupController.Instance.GetCommonPopupTransition(OVER_FLOWED_EQUIPMENT_BOX_POPUP_ID);
                    overflowEquipmentBox.Formatter = new OverflowEquipmentBoxPopupFormatter(
                        false
                    );
                    _showEquipmentEnoughPopupSubject.OnNext(Unit.Default);
                    break;
                case SelectedTicketResultType.ItemOverLimit:
                    _showItemEnoughPopupSubject.OnNext(Unit.Default);
                    break;
                case SelectedTicketResultType.ExpiredTime:
                    _onShowPopupExpired.OnNext(Unit.Default);
                    break;
                case SelectedTicketResultType.Unknown:
                    // Unknown results show a generic error carrying the code from
                    // ticketResult.Error.
                    ErrorPopupController.ShowErrorPopup(new PresentClaimException("プレゼントの受け取りが失敗しました", "PresentMainViewModel.cs"), (int)ticketResult.Error.Code);
                    break;
            }

            PlaySE(commonSeType);
        }

        /// <summary>
        /// Maps Character, Equipment and Item to their sub-page transitions and binds the result
        /// view model to each. Any other GoodsType throws InvalidOperationException.
        /// </summary>
        private CommonSubPageTransition GetTranstionByGoodsType(ISelectedTicketResultViewModel selectedTicketResultViewModel)
        {
            GoodsType goodsType = selectedTicketResultViewModel.GachaGoodsType;
            switch (goodsType)
            {
                case GoodsType.Character:
                    var characterPopup = PopupController.Instance.GetTransition<SubPageLotteryTicketGetCharacterTransition>();
                    characterPopup.BindData(selectedTicketResultViewModel);
                    return characterPopup;
                case GoodsType.Equipment:
                    var equipmentPopup = PopupController.Instance.GetTransition<SubPageLotteryTicketGetEquipmentTransition>();
                    equipmentPopup.BindData(selectedTicketResultViewModel);
                    return equipmentPopup;
                case GoodsType.Item:
                    var itemPopup = PopupController.Instance.GetTransition<SubPageLotteryTicketGetItemTransition>();
                    itemPopup.BindData(selectedTicketResultViewModel);
                    return itemPopup;
                default:
                    throw new InvalidOperationException("処理の定義されていないGoodsTypeが指定されました GoodsType = " + goodsType);
            }
        }

        /// <summary>
        /// The three over-limit result types share one handler, which reads the individual overflow
        /// flags from the result rather than from Type. Any unlisted type shows an error using the
        /// first entry in result.Errors.
        /// </summary>
        private void OnReceiveResult(IPresent[] requestPresents, ReceivePresentResult result)
        {
            var commonSeType = SoundTypeCommon.CommonSE1;

            switch (result.Type)
            {
                case ReceivePresentResultType.Success:
                    OnSuccessReceive(result);
                    commonSeType = SoundTypeCommon.CommonSE3;
                    break;
                case ReceivePresentResultType.ExpiredDate:
                    _onShowPopupExpired.OnNext(Unit.Default);
                    break;
                case ReceivePresentResultType.ItemOverLimitCount:
                case ReceivePresentResultType.CharacterOverLimitCount:
                case ReceivePresentResultType.EquipmentOverLimitCount:
                    ShowOverLimitCountPopup(requestPresents, result);
                    break;
                default:
                    ErrorPopupController.ShowErrorPopup(new PresentClaimException("プレゼントの受け取りが失敗しました", "PresentMainViewModel.cs"), (int)result.Errors.First().Code);
                    break;
            }

            PlaySE(commonSeType);
        }

        /// <summary>
        /// Shows at most one popup, by priority: character, then equipment, then item. The other
        /// flags go into the formatter. For example, if character and item both overflow, the
        /// character popup gets (false, true).
        /// </summary>
        private void ShowOverLimitCountPopup(IPresent[] requestPresents, ReceivePresentResult result)
        {
            if (requestPresents.Length <= 0)
            {
                return;
            }

            var isCharacterOverLimit = result.IsCharacterOverLimit;
            var isEquipmentOverLimit = result.IsEquipmentOverLimit;
            var isItemOverLimit = result.IsItemOverLimit;
            if (isCharacterOverLimit)
            {
                OpenOverflowCharacterBoxErrorPopup(
                    isEquipmentOverLimit,
                    isItemOverLimit);
                return;
            }
            if (isEquipmentOverLimit)
            {
                OpenOverflowEquipmentBoxErrorPopup(isItemOverLimit);
                return;
            }
            if (isItemOverLimit)
            {
                // isItemOverLimit is always true on this line, so the item popup's formatter
                // always receives true.
                OpenOverflowItemBoxErrorPopup(isItemOverLimit);
            }
        }

        /// <summary>
        /// Order on success: refresh owned data, queue the receipt list popup, wire the episode
        /// popup if needed, refresh caches, then reload the lists.
        /// </summary>
        private void OnSuccessReceive(ReceivePresentResult result)
        {
            HavingData.Instance.RefreshHavingData();

            // 受取リストポップアップを表示する
            var subReceiptList = PopupController.Instance.GetTransition<SubReceiptListTransition>();
            subReceiptList.SetResult(result);
            // The OpenPopup coroutine is turned into an observable with a default cancellation
            // token. Subscribing starts it, and AddTo ties its lifetime to _parent.
            Observable.FromCoroutine(() => PopupController.Instance.OpenPopup<SubReceiptListTransition>(default(CancellationToken))).Subscribe().AddTo(_parent);

            // Episode popup wiring happens only when the result carries a new episode character
            // group ID.
            if (!result.NewEpisodeCharacterGroupID.IsObjectNull())
            {
                var popup = PopupController.Instance.GetCommonPopupTransition(POPUP_RELEASE_CHARECTER_EPISODE);

                SetEpisodePopupButton(result.NewEpisodeCharacterGroupID);
            }

            RefreshCacheAfterReceiveSuccess(result);
            // 受け取り動作後はリロードさせる
            Reload();
        }

        /// <summary>
        /// Refreshes currencies only when at least one received entry has ItemType.Item. The
        /// equipment list is refetched only when ReceivedEquipments is non-empty. Both calls
        /// subscribe without handlers.
        /// </summary>
        private void RefreshCacheAfterReceiveSuccess(ReceivePresentResult result)
        {
            // 受取り結果に応じて、IDのキャッシュをリフレッシュさせる。

            // アイテムをもらった場合は、アイテムのキャッシュをリフレッシュさせる
            var isContainsItem = result.ReceivedItems.Find(x => x.ItemType == ItemType.Item);
            if (isContainsItem != null)
            {
                ConsumableCurrencyData.Instance.RefleshCurrencies().Subscribe();
            }
            // キャラクター、装備、秘石の場合は獲得時に一緒にキャッシュされている状態であり、
            // 必ずアイテムを受け取るため、アイテムの場合は再取得だけを行う。

            // 装備をもらった場合は、装備のキャッシュをリフレッシュさせる
            if (result.ReceivedEquipments.Count > 0)
            {
                HavingEquipmentComponent.Instance.GetEquipmentList().Subscribe();
            }
        }

        /// <summary>
        /// Any button on popup 308 closes every popup. Only Button2 continues to the episode page.
        /// Each call adds another subscription that lives until _parent is destroyed.
        /// </summary>
        private void SetEpisodePopupButton(GroupID groupId)
        {
            PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_RELEASE_CHARECTER_EPISODE)
                .Subscribe((SelectType selectType) =>
                {
                    // タップしたら閉じるのでポップアップチェインの中断を行う
                    PopupController.Instance.CloseAllStartAsCoroutine();
                    if (selectType == SelectType.Button2)
                    {
                        OnClickEpisode(groupId);
                    }
                }).AddTo(_parent);
        }

        /// <summary>
        /// Gets the episode reading transition from PageRouter, binds the group ID to it, and
        /// transitions.
        /// </summary>
        public void OnClickEpisode(GroupID groupId)
        {
            // キャラクターエピソードの遷移先（PageRouter.cs）
            var transition = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<EpisodeReadingTransition>();
            transition.Bind(groupId);
            TransitionController.Instance.Transition(transition);
        }

        /// <summary>
        /// The two flags tell the character overflow popup which other categories overflowed as
        /// well, as computed in ShowOverLimitCountPopup.
        /// </summary>
        private void OpenOverflowCharacterBoxErrorPopup(bool isContainsEquipment, bool isContainsItem)
        {
            var overflowCharacterBox = PopupController.Instance.GetCommonPopupTransition(OVER_FLOWED_CHARACTER_BOX_POPUP_ID);

            overflowCharacterBox.Formatter = new OverflowCharacterBoxPopupFormatter(
                isContainsEquipment,
                isContainsItem
            );
            _showCharacterEnoughPopupSubject.OnNext(Unit.Default);
        }

        /// <summary>
        /// Same pattern as the character popup: set the formatter on the shared popup transition,
        /// then signal the view.
        /// </summary>
        private void OpenOverflowEquipmentBoxErrorPopup(bool isContainsItem)
        {
            var overflowEquipmentBox = PopupController.Instance.GetCommonPopupTransition(OVER_FLOWED_EQUIPMENT_BOX_POPUP_ID);
            overflowEquipmentBox.Formatter = new OverflowEquipmentBoxPopupFormatter(
                isContainsItem
            );
            _showEquipmentEnoughPopupSubject.OnNext(Unit.Default);
        }
        /// <summary>
        /// Uses the item popup ID with OverflowEquipmentBoxPopupFormatter, then signals through the
        /// item subject.
        /// </summary>
        private void OpenOverflowItemBoxErrorPopup(bool isContainsItem)
        {
            var overflowItemBox = PopupController.Instance.GetCommonPopupTransition(OVER_FLOWED_ITEM_BOX_POPUP_ID);
            overflowItemBox.Formatter = new OverflowEquipmentBoxPopupFormatter(
                isContainsItem
            );
            _showItemEnoughPopupSubject.OnNext(Unit.Default);
        }
        /// <summary>
        /// Starts three fetches together. Each Do writes its property as soon as its own list
        /// arrives, so the lists update independently. WhenAll only joins them so a single
        /// subscription starts all three. The present list is fetched without cache, and the
        /// received history is refreshed.
        /// </summary>
        public void Reload()
        {
            var presentComponent = PresentComponent.Instance;
            Observable.WhenAll(new IObservable<Unit>[]
            {
                presentComponent.GetPresentListNoCache()
                    .Do(list =>
                    {
                        _presentList.Value = list.ToArray();
                    })
                    .AsUnitObservable(),
                presentComponent.GetSummonTicketList()
                    .Do(list =>
                    {
                        _summonTicketList.Value = list.ToArray();
                    })
                    .AsUnitObservable(),
                presentComponent.RefreshReceivedHistoryList()
                    .Do(list =>
                    {
                        _receivedHistoryList.Value = list.ToArray();
                    })
                    .AsUnitObservable()
            }).Subscribe().AddTo(_parent);
        }

        /// <summary>
        /// These four handlers each navigate through PageRouter to a unit or equipment sale or
        /// enhancement page.
        /// </summary>
        public void OnClickCharacterSaleButton()
        {
            SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<UnitSaleTransition>();
        }

        public void OnClickCharacterEnhancementButton()
        {
            SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<CharacterEnhanceTransition>();
        }

        public void OnClickEquipmentSaleButton()
        {
            SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<EquipSaleTransition>();
        }

        public void OnClickEquipmentEnhancementButton()
        {
            SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<EquipmentEnhanceTransition>();
        }

        /// <summary>
        /// Used by the result handlers, which call it once per outcome, and by the error callbacks.
        /// </summary>
        public void PlaySE(SoundTypeCommon soundType)
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(soundType);
        }
    }


}
