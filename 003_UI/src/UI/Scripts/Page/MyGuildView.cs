/*
 * Displays the player's own guild page: guild details, a sortable member list, a slide-out history
 * panel, leave and management buttons, and the leave popups. Bind stores the view model in a
 * reactive property. Start's subscription to that property runs Initialize once a non-null model
 * is present, whether Bind ran before or after Start. Initialize loads icons, fills the guild
 * text, wires the buttons and lists to the view model, and subscribes to the view model's popup
 * requests. Clicks, sort choices and popup selections go back to the view model as method calls,
 * while its streams push sort labels and member lists into the view; subscriptions are tied to
 * this component through AddTo.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Extensions;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageViewModels.Friend;
using UI.Scripts.Parts.Common;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Parts.Guild;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Page
{
    public class MyGuildView : MonoBehaviour
    {
        /// <summary>
        /// Holds the current view model. Assigning a new one re-runs Initialize through Start's
        /// subscription, and the button click streams use its later changes as their end signal.
        /// </summary>
        private readonly ReactiveProperty<IMyGuildViewModel> _viewModel = new ReactiveProperty<IMyGuildViewModel>();

        /// <summary>
        /// Animator state names played on _guildHistoryAnimator when the history toggle turns on or
        /// off.
        /// </summary>
        private const string GUILD_HISTORY_OPEN_STATE = "GuildHistory_Open";
        private const string GUILD_HISTORY_CLOSE_STATE = "GuildHistory_Close";

        /// <summary>
        /// Cap for the displayed member count and threshold for switching to MAX_COLOR.
        /// </summary>
        private const int GUILD_MEMBER_MAX_COUNT = 30;

        private const string STANDARD_COLOR = "#FFFFFF";
        private const string MAX_COLOR = "#FFEE33FF";

        /// <summary>
        /// Popup IDs passed to PopupController for the leave-confirmation popup and the leave
        /// popup.
        /// </summary>
        private const int GUILD_SECESSION_COFIRM_POPUP_ID = 161;
        private const int GUILD_SECESSION_POPUP_ID = 162;

        [SerializeField, Tooltip("カテゴリプレート")]
        private NodeFactory _categoryPlateNode;

        [SerializeField, Tooltip("ギルドアイコン")]
        private Image _guildIconImage;

        [SerializeField, Tooltip("ギルド共通アイコン")]
        private Image _guildCommonIconImage;

        [SerializeField, Tooltip("ギルド名")]
        private Text _guildNameText;

        [SerializeField, Tooltip("ギルドマスターエンブレム")]
        private Image _guildPositionIconImage;

        [SerializeField, Tooltip("ギルドマスター名")]
        private Text _guildMasterNameText;

        [SerializeField, Tooltip("メンバー共通アイコン")]
        private Image _guildMemberIconImage;

        [SerializeField, Tooltip("ギルドメンバー数")]
        private Text _guildMemberCountText;

        [SerializeField, Tooltip("ギルド紹介文テキスト")]
        private Text _guildIntroductionText;

        [SerializeField, Tooltip("ギルド内メッセージテキスト")]
        private Text _guildMessageText;

        [SerializeField, Tooltip("ギルド管理ボタン")]
        private Button _guildManagementButton;

        [SerializeField, Tooltip("ギルド案内所ボタン")]
        private Button _guildInfomationOfficeButton;

        [SerializeField, Tooltip("ギルド脱退ボタン")]
        private Button _guildLeaveButton;

        [SerializeField, Tooltip("ソートボタン")]
        private Button _sortButton;

        [SerializeField, Tooltip("ソートテキスト")]
        private Text _sortNameText;

        [SerializeField, Tooltip("昇順・降順ボタン")]
        private Toggle _sortOrderToggle;

        [SerializeField, Tooltip("スライドリスト:ギルドメンバー一覧")]
        private NodeFactory _guildMemberListNode;

        [SerializeField, Tooltip("ギルドヒストリーToggle")]
        private Toggle _guildHistoryToggle;

        [SerializeField, Tooltip("Hidden other screen when guid history display")]
        private Button _guildHistoryMaskHidden;

        [SerializeField, Tooltip("スライドリスト:ギルドヒストリー")]
        private NodeFactory _guildHistoryListNode;

        [SerializeField, Tooltip("ギルドヒストリーアニメーター")]
        private Animator _guildHistoryAnimator;

        [SerializeField, Tooltip("チャットボタン")]
        private NodeFactory _chatButtonNode;

        [SerializeField, Tooltip("フッター")]
        private NodeFactory _footerANode;

        /// <summary>
        /// Stores the view model so Start's subscription can run Initialize, binds the category
        /// plate right away, then passes the optional other-user ID, null by default, with MyGuild
        /// as the transition type.
        /// </summary>
        public void Bind(IMyGuildViewModel viewModel, ID otherGameUserID = null)
        {
            _viewModel.Value = viewModel;
            _categoryPlateNode.Instance.GetComponent<CategoryPlateView>().Bind(viewModel.CategoryPlate);
            OtherUserTransitionViewModel.ShowOtherUserInfoPage(otherGameUserID, BattlePvpAfterTransitionType.MyGuild);
        }

        /// <summary>
        /// Called from Start's subscription for each non-null view model. The icons load
        /// asynchronously, so the images change only when their sprites arrive.
        /// </summary>
        private void Initialize(IMyGuildViewModel viewModel)
        {
            LoadImages();
            _categoryPlateNode.Instance.SetActive(true);
            _chatButtonNode.Instance.SetActive(true);
            _footerANode.Instance.SetActive(true);

            InitializeGuildInformation(viewModel.GuildInformation);
            SetupButtons(viewModel);
            InitializeGuildMemberList(viewModel.MemberListViewModel);
            InitializeGuildHistoryList(viewModel.GuildHistoryList);
            SubscribePopup(viewModel);
        }

        private void SubscribePopup(IMyGuildViewModel viewModel)
        {
            // A confirm request transitions to popup 161, then waits for the player's choice; only
            // Button1 goes on to leave the guild.
            viewModel.ShowConfirmLeavePopup.Subscribe(_ =>
            {
                PopupController.Instance.GetCommonPopupTransition(GUILD_SECESSION_COFIRM_POPUP_ID);
                SetShowConfirmSecessionPopupButton(viewModel);
            }).AddTo(this);
            // After the leave popup opens, any button the player selects leads to the guild
            // information office through the view model.
            viewModel.ShowLeavePopup.Subscribe(_ =>
            {
                PopupController.Instance.GetCommonPopupTransition(GUILD_SECESSION_POPUP_ID);
                var stream = SubscribePopUpSelectButton(GUILD_SECESSION_POPUP_ID);
                stream.Subscribe(selectType =>
                {
                    viewModel.OnClickGuildInfoOfficeButton();
                }).AddTo(this);
            }).AddTo(this);
        }

        private void InitializeGuildInformation(IGuildInfoViewModel viewModel)
        {
            // The guild icon is activated only once its sprite has loaded.
            GuildIconLoader.LoadGuildIconImage(viewModel.IconResourceID)
                .Subscribe(sprite =>
                {
                    _guildIconImage.sprite = sprite;
                    _guildIconImage.gameObject.SetActive(true);
                }).AddTo(this);

            _guildNameText.text = viewModel.Name;
            _guildMasterNameText.text = viewModel.MasterName;
            SetMemberCountText(viewModel.MemberCount);
            _guildIntroductionText.text = viewModel.GuildIntroduction;
            _guildMessageText.text = viewModel.GuildMessage;
        }

        /// <summary>
        /// Clamps the shown count at 30 and uses MAX_COLOR at or above it: 35 members shows "30" in
        /// MAX_COLOR, while 12 members shows "12" in STANDARD_COLOR.
        /// </summary>
        private void SetMemberCountText(int memberCount)
        {
            _guildMemberCountText.text = System.Math
                                          .Min(GUILD_MEMBER_MAX_COUNT, memberCount)
                                          .ToString();
            var color = memberCount >= GUILD_MEMBER_MAX_COUNT
                ? MAX_COLOR
                : STANDARD_COLOR;
            _guildMemberCountText.color = new HtmlColor(color);
        }

        private void SetupButtons(IMyGuildViewModel viewModel)
        {
            // The management button is hidden from members whose post is General.
            _guildManagementButton.gameObject.SetActive(viewModel.GuildPost != GuildPost.General);
            // TakeUntil ends each click stream when the next view model is assigned, so a repeated
            // Initialize does not leave old handlers calling the previous model.
            _guildManagementButton
                .OnClickAsObservable()
                .TakeUntil(_viewModel.SkipLatestValueOnSubscribe())
                .Subscribe(_ => viewModel.OnClickManagementButton())
                .AddTo(this);

            _guildInfomationOfficeButton
                .OnClickAsObservable()
                .TakeUntil(_viewModel.SkipLatestValueOnSubscribe())
                .Subscribe(_ => viewModel.OnClickInformationOfficeButton())
                .AddTo(this);

            // The guild master does not get the leave button.
            _guildLeaveButton.gameObject.SetActive(viewModel.GuildPost != GuildPost.Master);
            _guildLeaveButton
                .OnClickAsObservable()
                .TakeUntil(_viewModel.SkipLatestValueOnSubscribe())
                .Subscribe(_ => viewModel.OnClickLeaveButton())
                .AddTo(this);
        }

        private void InitializeGuildMemberList(IGuildMemberListViewModel viewModel)
        {
            // Maps the toggle to a sort order and reports every toggle value to the view model
            // before it joins the combined sort stream.
            var sortOrderStream = _sortOrderToggle
                                  .OnValueChangedAsObservable()
                                  .Select(isOn => isOn ? SortOrder.Ascending : SortOrder.Descending)
                                  .Do(x => viewModel.OnClickSortOrderToggle(x));

            // The toggle is seeded from the view model's first value before user changes are
            // listened to, so the initial state drives the sort. The mapping matches the stream
            // above: Ascending sets isOn true, and isOn true maps to Ascending.
            var sortOrderObservable = viewModel.SortOrderToggle
                                               .First()
                                               .Do(sortOrder =>
                                               {
                                                   _sortOrderToggle.isOn =
                                                       sortOrder.Equals(SortOrder.Ascending);
                                               })
                                               .Concat(sortOrderStream)
                                               .DistinctUntilChanged();

            // Each sort type from the view model updates the sort label, even a repeated one; only
            // a changed type passes on to sorting.
            var sortTypeObservable = viewModel.SortType
                                              .Do(sortType =>
                                              {
                                                  _sortNameText.text = sortType.ToDisplayName();
                                              })
                                              .DistinctUntilChanged();

            // Sorting starts only once both streams have emitted, then reruns with the latest pair
            // on any change. The pair travels as a List<object> in which index 0 is the sort type
            // and index 1 the order, and the casts below rely on that order. For example, type X
            // with Ascending seeded sorts (X, Ascending), and a later toggle flip sorts (X,
            // Descending).
            sortTypeObservable
                .CombineLatest(sortOrderObservable, (sortType, sortOrder) => new List<object>
                {
                    sortType,
                    sortOrder
                })
                .Subscribe(combo =>
                {
                    viewModel.SortGuildMember(
                        (SortGuildType) combo[0],
                        (SortOrder) combo[1]);
                })
                .AddTo(this);

            // Each member list the view model publishes replaces the slide list's contents.
            viewModel.SlideListGuildMemberViewModel
                     .Subscribe(guildMemberList =>
                     {
                         _guildMemberListNode.Instance
                                             .GetComponent<SlideListGuildMemberListView>()
                                             .UpdateList(guildMemberList);
                     })
                     .AddTo(this);

            // Sort button clicks go to the view model, and like the other buttons, the stream ends
            // when a new view model is assigned.
            _sortButton
                .OnClickAsObservable()
                .TakeUntil(_viewModel.SkipLatestValueOnSubscribe())
                .Subscribe(_ => viewModel.OnClickSortButton())
                .AddTo(this);
        }

        private void InitializeGuildHistoryList(ISlideListGuildHistoryViewModel viewModel)
        {
            _guildHistoryListNode.Instance
                                 .GetComponent<SlideListGuildHistoryView>()
                                 .Bind(viewModel);
            // Skip(1) drops the value emitted on subscribe, so setup plays no animation. After
            // that, each change plays the open or close state and shows the mask only while the
            // panel is open.
            _guildHistoryToggle.OnValueChangedAsObservable()
                               .Skip(1)
                               .Subscribe(isOn =>
                               {
                                   var state =
                                       isOn ? GUILD_HISTORY_OPEN_STATE : GUILD_HISTORY_CLOSE_STATE;
                                   _guildHistoryAnimator.Play(state);
                                   _guildHistoryMaskHidden.gameObject.SetActive(isOn);
                               }).AddTo(this);

            // Tapping the mask turns the toggle off, which runs the close path above.
            _guildHistoryMaskHidden
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    _guildHistoryToggle.isOn = false;
                }).AddTo(this);
        }

        /// <summary>
        /// Loads the shared guild-name, member and master-post icons; each image is activated only
        /// when its sprite arrives.
        /// </summary>
        private void LoadImages()
        {
            CommonIconLoader.LoadGuildNameIcon()
                            .Subscribe(sprite =>
                            {
                                _guildCommonIconImage.sprite = sprite;
                                _guildCommonIconImage.gameObject.SetActive(true);
                            }).AddTo(this);
            CommonIconLoader.LoadGuildMemberIcon()
                            .Subscribe(sprite =>
                            {
                                _guildMemberIconImage.sprite = sprite;
                                _guildMemberIconImage.gameObject.SetActive(true);
                            }).AddTo(this);
            // The master emblem always uses the Master post icon, whatever the player's own post.
            CommonIconLoader.LoadGuildPostIconImage(GuildPost.Master)
                            .Subscribe(sprite =>
                             {
                                 _guildPositionIconImage.sprite = sprite;
                                 _guildPositionIconImage.gameObject.SetActive(true);
                             }).AddTo(this);
        }

        /// <summary>
        /// Button1 confirms leaving; any other choice closes the popup with a coroutine instead.
        /// </summary>
        private void SetShowConfirmSecessionPopupButton(IMyGuildViewModel viewModel)
        {
            var stream = SubscribePopUpSelectButton(GUILD_SECESSION_COFIRM_POPUP_ID);
            stream.Subscribe(selectType =>
            {
                if (selectType != SelectType.Button1)
                {
                    StartCoroutine(PopupController.Instance.Close());
                    return;
                }
                viewModel.OnClickGuildLeaveButton();
            }).AddTo(this);
        }

        /// <summary>
        /// Runs OpenCommonPopup as a coroutine, takes each IObservable&lt;SelectType&gt; it yields,
        /// with null yields treated as waiting a frame, and flattens them into one stream of the
        /// player's selections.
        /// </summary>
        private IObservable<SelectType> SubscribePopUpSelectButton(int popupID)
        {
            return Observable
                   .FromCoroutineValue<IObservable<SelectType>>(() => PopupController.Instance.OpenCommonPopup(popupID),
                                       true)
                   .SelectMany(x => x);
        }

        /// <summary>
        /// A ReactiveProperty replays its current value on subscribe, so a model bound before Start
        /// is initialized here at once.
        /// </summary>
        private void Start()
        {
            _viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);
            BgmSoundLoader.LoadMyPage()
                          .Subscribe(
                              audioClip =>
                              {
                                  // A null clip leaves the current BGM unchanged.
                                  if (audioClip == null ) return;
                                  Debug.Log(audioClip);
                                  SoundPlayer.Instance.PlayBgm(audioClip);
                              }).AddTo(this);
        }
    }
}
