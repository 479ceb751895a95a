/*
 * Drives the friend management screen. Bind takes the friend list and greeting status, then fills
 * the header, friend count, sort label and bulk send/receive buttons, and renders friend cards
 * through the slide list node. Every re-render goes through UpdateFriendList, which sorts the
 * current FriendList by the stored sort type and the order toggle and rebuilds all cards. Bulk
 * send and receive call the greeting component, refetch the whole friend list, replace the shared
 * model fields and re-render, then refresh the greeting status so the count caps can disable
 * buttons again. Start separately loads and plays background music.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Friend;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.PageViewModels.Friend;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;
using UniRx.Triggers;
using UniRx;
using Program.Scripts.Components.Friend;
using Program.Scripts.Components.Friend.Greeting;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Friend.Greeting;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Extensions;


namespace UI.Scripts.Page
{
    public class FriendMainView : MonoBehaviour
    {
        /// <summary>
        /// Send and receive counts at or above these caps turn off the matching bulk button in
        /// RefleshButtons; for example, a SendGreetingCount of 50 disables bulk send.
        /// </summary>
        private const int SEND_TIMES_MAX = 50;
        private const int RECEIVING_TIMES_MAX = 50;
        private const string CATEGORY_PLATE_NAME = "フレンド管理";
        /// <summary>
        /// AP ceiling used by bulk send: at most MAX_AP minus the current AP friend IDs are sent,
        /// so with AP 990 at most 9 IDs go out.
        /// </summary>
        private const int MAX_AP = 999;

        [SerializeField] [Header("カテゴリープレートのノード")]
        private NodeFactory _categoryPlateFriendMainPartsNode;

        [SerializeField] [Header("所持ポイントヘッダー：APのNode")]
        private NodeFactory _havePointHeaderAPNode;

        [SerializeField] [Header("フレンド検索ボタン")]
        private Button _friendSearchButton;

        [SerializeField] [Header("フレンド申請ボタン")]
        private Button _friendApplicationButton;

        [SerializeField] [Header("フレンド承認ボタン")]
        private Button _friendApprovalButton;

        [SerializeField] [Header("一括送信ボタン")]
        private Button _bulkSendingButton;

        [SerializeField] [Header("一括受信ボタン")]
        private Button _bulkReceivingButton;

        [SerializeField] [Header("送信回数")]
        private Text _sendTimesNumberTextCurrent;

        [SerializeField] [Header("受信回数")]
        private Text _receivingTimesNumberTextCurrent;

        [SerializeField] [Header("昇順と降順を切り替えるボタン")]
        private Toggle _orderToggle;

        [SerializeField] [Header("フレンドがいない旨のテキスト")]
        private Text _NothingText;

        [SerializeField] [Header("現在のフレンドの人数のテキスト")]
        private Text _haveFriendNumberTextCurrent;

        [SerializeField] [Header("ソートボタン")]
        private Button _sortButton;

        [SerializeField] [Header("ソート名のテキスト")]
        private Text _sortNameText;

        [SerializeField] [Header("スライドリスト")]
        private GameObject _slideListJPartsNode;

        [SerializeField] [Header("チャットボタンのGameObject")]
        private GameObject _chatButton;

        [SerializeField] [Header("チャットボタンのGameObjectをこのNodeに生成")]
        private GameObject chatButtonPartsNode;

        [SerializeField] [Header("スライドリストJを表示するノード")]
        private NodeFactory _nodeFactory;

        /// <summary>
        /// Sortable wrapper built from _friendModelList. UpdateFriendList reads only this field, so
        /// it is replaced every time _friendModelList changes.
        /// </summary>
        private FriendList _friendList;
        /// <summary>
        /// Latest send/receive counts. RefreshGreetingStatus replaces them and RefleshButtons reads
        /// them.
        /// </summary>
        private GreetingStatus _greetingStatus;
        private FriendSortFlag _sortedFlag;

        /// <summary>
        /// Holds the very List instance passed to Bind until a greeting result replaces it, so card
        /// deletions via RemoveAll also change the caller's list.
        /// </summary>
        private List<Friend> _friendModelList;


        public IObservable<Unit> OnClickBulkSendingButton()
        {
            return _bulkSendingButton.OnClickAsObservable();
        }

        public IObservable<bool> OnOrderToggleButtonChanged()
        {
            return _orderToggle.OnValueChangedAsObservable();
        }

        /// <summary>
        /// This class subscribes only to pointer clicks, not value changes, to re-sort in
        /// SetListTitleGroup.
        /// </summary>
        public IObservable<UnityEngine.EventSystems.PointerEventData> OnOrderToggleButtonClicked()
        {
            return _orderToggle.OnPointerClickAsObservable();
        }

        public IObservable<Unit> OnClickBulkReceivingButton()
        {
            return _bulkReceivingButton.OnClickAsObservable();
        }

        /// <summary>
        /// Must run before any click handler fires, since every handler reads the fields set here.
        /// The header comes first, then button states by list size, then SetListTitleGroup (needs
        /// _friendList) and SetButtons (needs _greetingStatus). gameUserID is handed with the
        /// FriendMain transition type to OtherUserTransitionViewModel.ShowOtherUserInfoPage.
        /// </summary>
        public void Bind(List<Friend> friendList, GreetingStatus greetingStatus, Program.Scripts.Domains.GameUser.ID gameUserID = null)
        {
            _friendModelList = friendList;

            _friendList = new FriendList(friendList);
            _greetingStatus = greetingStatus;

            BindHeaderViews();

            // With friends, each bulk button is enabled only if at least one friend can still send
            // or receive; SetButtons may then turn it off again at the count cap. An empty list
            // disables sorting, ordering and both bulk buttons.
            if (friendList.Count > 0)
            {
                _NothingText.gameObject.SetActive(false);
                _bulkSendingButton.interactable = friendList.Any(d => d.GreetingParameter.CanSendGreeting);
                _bulkReceivingButton.interactable = friendList.Any(d => d.GreetingParameter.CanReceivesGreeting);
            }
            else if (friendList.Count == 0)
            {
                _orderToggle.interactable = false;
                _sortButton.interactable = false;
                _bulkSendingButton.interactable = false;
                _bulkReceivingButton.interactable = false;
            }

            SetListTitleGroup();

            SetButtons();

            OtherUserTransitionViewModel.ShowOtherUserInfoPage(gameUserID, UIEnum.BattlePvpAfterTransitionType.FriendMain);
        }

        private void BindHeaderViews()
        {

            var viewModel = new CategoryPlateViewModel(CATEGORY_PLATE_NAME);
            _categoryPlateFriendMainPartsNode.Instance.GetComponent<CategoryPlateView>().Bind(viewModel);


            // The chat button prefab is cloned under its parent node on each Bind; the copy is not
            // kept.
            var copiedPrefab = Instantiate(_chatButton, chatButtonPartsNode.transform, false);

            // The AP header's view model is given the view's own GameObject.
            var havePointView = _havePointHeaderAPNode.Instance.GetComponent<HavePointHeaderAPView>();
            var havePointViewModel = new HavePointHeaderAPViewModel(havePointView.gameObject);
            havePointView.Bind(havePointViewModel);
        }

        /// <summary>
        /// リストのタイトルのビュー周りをセットアップする
        /// </summary>
        private void SetListTitleGroup()
        {
            _haveFriendNumberTextCurrent.text = _friendModelList.Count.ToString();
            // ObserveEveryValueChanged polls Count of the list instance held at this moment once
            // per frame, so deletions by RemoveAll on that list update the shown number.
            _friendModelList.ObserveEveryValueChanged(list => list.Count)
                .Subscribe(count => { _haveFriendNumberTextCurrent.text = count.ToString(); });

            // Load restores the stored sort choice. Each sort type the flag emits updates the
            // label and rebuilds the cards. The sort popup is bound to this same flag, so a choice
            // made there re-sorts this list.
            _sortedFlag = new FriendSortFlag();
            _sortedFlag.Load();
            _sortedFlag.SortType.Subscribe((_) =>
            {
                _sortNameText.text = _sortedFlag.SortType.Value.ToDisplayName();
                UpdateFriendList();
            });

            // ソートボタン
            _sortButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    var transition = PopupController.Instance.GetTransition<SortFilterFriendTransition>();
                    transition.Bind(_sortedFlag);
                    TransitionController.Instance.Transition(transition);
                });

            // 昇順・降順ボタン
            OnOrderToggleButtonClicked()
                .Subscribe(_ =>
                {
                    // Plays a sound and re-sorts, using the toggle's isOn as the order flag.
                    SoundPlayer.Instance.PlayCommonSound(CommonSoundType.SpecialSE8);
                    UpdateFriendList();
                }).AddTo(this);            
        }

        /// <summary>
        /// ボタンの設定
        /// </summary>
        private void SetButtons()
        {
            // Applies the count caps first. The click subscriptions follow and are tied to this
            // object's lifetime through AddTo.
            RefleshButtons();
            // 一括送信
            OnClickBulkSendingButton()
                .Subscribe(_ => RequestBulkSendGreeting())
                .AddTo(this);

            // 一括受信
            OnClickBulkReceivingButton()
                .Subscribe(_ => RequestBulkReceiveGreeting())
                .AddTo(this);
        }

        // ボタンを更新する
        private void RefleshButtons()
        {
            // Caps only turn buttons off. Re-enabling happens in Bind and
            // UpdateViewAfterSendReceiveGreeting, which set the buttons from the friend list
            // before the caps are applied again.
            if (_greetingStatus.SendGreetingCount >= SEND_TIMES_MAX)
            {
                _bulkSendingButton.interactable = false;
            }

            _sendTimesNumberTextCurrent.text = _greetingStatus.SendGreetingCount.ToString();
            if (_greetingStatus.ReceivedGreetingCount >= RECEIVING_TIMES_MAX)
            {
                _bulkReceivingButton.interactable = false;
            }

            _receivingTimesNumberTextCurrent.text = _greetingStatus.ReceivedGreetingCount.ToString();
        }

        /// <summary>
        /// フレンドユーザーリストを作る
        /// </summary>
        /// <param name="friendList">FriendAPI.GetListResponseから変換したList</param>
        private List<IFriendListCardFriendMainViewModel> CreateFriendUserList(List<Friend> friendList)
        {
            // One card view model per friend, in the order given.
            var objects = new List<IFriendListCardFriendMainViewModel>();

            foreach (var friend in friendList)
            {
                var friendId = friend.GuildID.Value;
                var viewModel = new FriendListCardFriendMainViewModel(new FriendInformation(
                        friend.ID, friend.GameUser.ID, friend.GameUser.Icon, friend.GameUser.Name,
                        friend.GameUser.Rank, friendId,
                        friend.GuildName, friend.GameUser.LastLoginAt),
                    friend.GreetingParameter.CanSendGreeting, friend.GreetingParameter.CanReceivesGreeting, this);

                // A delete from a card removes every friend with that ID from the shared list,
                // rebuilds the FriendList and re-renders all cards with the current sort.
                viewModel.OnFriendDeleteAsObservable().Subscribe(id =>
                {
                    _friendModelList.RemoveAll(x => x.ID.Value == id);
                    _friendList = new FriendList(_friendModelList);
                    UpdateFriendList();
                });

                // A per-card send or receive reports a fresh friend list, which is handled the
                // same way as the bulk actions.
                viewModel.OnUpdateListViewAsObservable().Subscribe(UpdateViewAfterSendReceiveGreeting);

                objects.Add(viewModel);
            }

            return objects;
        }

        private void UpdateFriendList()
        {
            // The sort type comes from the flag and the ascending/descending choice from the
            // toggle's isOn; the whole sorted list is rendered.
            SetSlideList(_friendList.GetSortedList(_sortedFlag.SortType.Value, _orderToggle.isOn));
        }

        /// <summary>
        /// スライドリストをセット
        /// </summary>
        /// <param name="friendList"></param>
        private void SetSlideList(List<Friend> friendList)
        {
            var slideListJView = _nodeFactory.Instance.GetComponent<SlideListJView>();
            // Existing cards are removed before binding so that a re-render does not append to the
            // old cards.
            slideListJView.DeleteListFriendCardView();
            slideListJView.Bind(CreateFriendUserList(friendList));
        }

        /// <summary>
        /// 一括送信処理
        /// </summary>
        private void RequestBulkSendGreeting()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading();

            // allCount counts every friend who can be sent a greeting, before the AP cap, and
            // success below needs SuccessCount to equal it. Example: 12 eligible at AP 990, only 9
            // IDs are sent, SuccessCount is at most 9, so the failed popup shows.
            var allCount = _friendModelList
                .Where(x => x.GreetingParameter.CanSendGreeting)
                .Select(y => y.ID.Value)
                .ToArray().Count();
            
            // Sends at most MAX_AP minus the current AP (cast to int) IDs. At AP 999 or above,
            // Take gets zero or less and an empty array is sent.
            GreetingComponent.GetInstance().SendGreeting(_friendModelList
                    .Where(x => x.GreetingParameter.CanSendGreeting)
                    .Select(y => y.ID.Value)
                    .Take(MAX_AP - (int)ConsumablePointData.Instance.ApModel.Value.AP)
                    .ToArray())
                .Subscribe(
                    result =>
                    {
                        // After the send, the whole friend list is refetched so flags come from
                        // the server. Loading ends only when this second call returns or fails.
                        FriendComponent.GetInstance().GetList()
                            .Subscribe(list =>
                            {
                                LoadingShortTransition.EndLoading(shortLoadingObject);
                                UpdateViewAfterSendReceiveGreeting(list);
                                if (result.IsSuccess && allCount == result.SuccessCount)
                                {
                                    FriendPopup.ShowBulkSendGreetingSuccessPopup(this, result.RecoverAP, result.BeforeRecoverAP, result.AfterRecoverAP);
                                }
                                else
                                {
                                    FriendPopup.ShowBulkSendGreetingFailedPopup(this, result.RecoverAP, result.BeforeRecoverAP, result.AfterRecoverAP);
                                }
                            }, ex =>
                            {
                                LoadingShortTransition.EndLoading(shortLoadingObject);
                                // A failed refetch closes the loading overlay and rethrows inside
                                // the subscriber.
                                throw ex;
                            });
                    }, ex =>
                    {
                        // A failed send shows the failure popup with all AP values zero.
                        LoadingShortTransition.EndLoading(shortLoadingObject);
                        FriendPopup.ShowBulkSendGreetingFailedPopup(this, 0, 0, 0);
                    }).AddTo(this);
        }

        /// <summary>
        /// 一括送受信後のビュー更新
        /// </summary>
        private void UpdateViewAfterSendReceiveGreeting(List<Friend> list)
        {
            // Both model fields are replaced together before re-rendering. The bulk buttons follow
            // the new list, AP is refetched without waiting, and the greeting status request may
            // then disable a button at its cap.
            _friendModelList = list;
            _friendList = new FriendList(list);
            UpdateFriendList();
            _bulkReceivingButton.interactable = list.Any(d => d.GreetingParameter.CanReceivesGreeting);
            _bulkSendingButton.interactable = list.Any(d => d.GreetingParameter.CanSendGreeting);
            GameUserComponent.Instance.RefleshAP().Subscribe().AddTo(this);
            RefreshGreetingStatus();
        }

        /// <summary>
        /// 一括受信処理
        /// </summary>
        private void RequestBulkReceiveGreeting()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading();
            // Receive has no AP cap, so every friend who can receive is included. Success needs
            // IsSuccess and at least one receipt, whereas send requires all of them.
            GreetingComponent.GetInstance().ReceiveGreeting(_friendModelList
                    .Where(x => x.GreetingParameter.CanReceivesGreeting)
                    .Select(y => y.ID.Value)
                    .ToArray())
                .Subscribe(
                    result =>
                    {
                        FriendComponent.GetInstance().GetList()
                            .Subscribe(list =>
                            {
                                LoadingShortTransition.EndLoading(shortLoadingObject);
                                UpdateViewAfterSendReceiveGreeting(list);
                                if (result.IsSuccess && result.SuccessCount > 0)
                                {
                                    FriendPopup.ShowBulkReceiveGreetingResultSuccessPopup(this, result.RecoverAP, result.BeforeRecoverAP, result.AfterRecoverAP);
                                }
                                else
                                {
                                    FriendPopup.ShowBulkReceiveGreetingResultFailedPopup(this, result.RecoverAP, result.BeforeRecoverAP, result.AfterRecoverAP);
                                }
                            }, ex =>
                            {
                                LoadingShortTransition.EndLoading(shortLoadingObject);
                                throw ex;
                            });
                    }, ex =>
                    {
                        LoadingShortTransition.EndLoading(shortLoadingObject);
                        FriendPopup.ShowBulkReceiveGreetingResultFailedPopup(this, 0, 0, 0);
                    }).AddTo(this);
        }

        private void RefreshGreetingStatus()
        {
            // The fetched status replaces _greetingStatus before RefleshButtons redraws the counts
            // and applies the caps. An error is logged and rethrown.
            GreetingComponent.GetInstance().GetGreetingStatus().StartAsCoroutine(
                result =>
                {
                    _greetingStatus = result;
                    RefleshButtons();
                },
                ex =>
                {
                    Debug.LogError("Failed to Get:" + ex.Message);
                    throw ex;
                });
        }

        private void Start()
        {
            // The loaded BGM clip plays only when it is not null.
            BgmSoundLoader.LoadMyPage()
                .Subscribe(
                    audioClip =>
                    {
                        if (audioClip == null)
                        {
                            return;
                        }

                        Debug.Log(audioClip);
                        SoundPlayer.Instance.PlayBgm(audioClip);
                    }).AddTo(this);
        }
    }
}
