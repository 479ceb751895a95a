/*
 * Drives the main home screen: it builds its buttons and banner, loads the background and BGM, and
 * wires everything to a MyPageViewModel once one is bound. Awake instantiates each button prefab
 * into its ButtonData.Button, and Initialize and SetClickButtonPageTransitionSetting later read
 * those instances, so that order is required. Bind stores the view model in a reactive property;
 * Start subscribes to it and runs Initialize for each non-null value. Most clicks either open a
 * transition directly or go through PageOutTransition, which plays the page-out animation first.
 * Every subscription is tied to this component with AddTo(this), so all are disposed when it is
 * destroyed.
 */
using System.Collections;
using DG.Tweening;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Common.Popup;
using UI.Scripts.Interfaces.MyPage;
using UI.Scripts.Page.Transition;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Arena;
using UI.Scripts.PageTransitions.Episode;
using UI.Scripts.PageTransitions.Friend;
using UI.Scripts.PageTransitions.Gacha;
using UI.Scripts.PageTransitions.Mypage;
using UI.Scripts.PageTransitions.Shop;
using UI.Scripts.PageViewModels.Friend;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Parts.MyPage;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UI.Scripts.Utils.RenderTextureNode;
using UI.Scripts.Voice;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Types;
using BlockadeFunctionPopup = UI.Scripts.Common.Popup.BlockadeFunctionPopup;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Popup.CommonPopup;
using SelectType = UI.Scripts.Parts.CommonPopup.SelectType;
using IndexFriendViewModel = UI.Scripts.PageViewModels.Friend.IndexFriendViewModel;

namespace UI.Scripts.PageViewModels.Mypage
{
    public class MyPageView : DebuggableBehaviour
    {
        /// <summary>
        /// Holds the bound view model; Start's subscription runs Initialize from here, so a Bind
        /// made before Start still initializes once Start subscribes, because ReactiveProperty
        /// replays its current value.
        /// </summary>
        private readonly ReactiveProperty<MyPageViewModel> _myPageViewModel = new ReactiveProperty<MyPageViewModel>();
        private AudioClip _voice;

        #region 開放条件を満たしてない時に出すポップアップのID

        /// <summary>
        /// Passed to CommonPopupUtil.Open when the locked arena button is clicked.
        /// </summary>
        private const int ARENA_OPENING_CONDITION_POPUP_ID = 82;

        #endregion

        /// <summary>
        /// Created in Awake from _bannerSlidePrefab under _bannerSlideParentNode, and bound to
        /// banner data in Initialize.
        /// </summary>
        private BannerSlideMyPage _bannerSlideMyPage;

        [SerializeField] [Inline] [OnChanged("OnCheckNull")]
        private GameObject _backgroundNode;

        [SerializeField] [Inline] [OnChanged("OnCheckNull")]
        private GameObject _charaButton;

        [SerializeField] [Inline] [OnChanged("OnCheckNull")]
        private GameObject _equipButton;

        [SerializeField] [Inline] [OnChanged("OnCheckNull")]
        private GameObject _shopButton;

        [SerializeField] [Inline] [OnChanged("OnCheckNull")]
        private GameObject _gachaButton;

        [SerializeField] [Inline] [OnChanged("OnCheckNull")]
        private GameObject _guildButton;

        [SerializeField] [Inline] [OnChanged("OnCheckNull")]
        private GameObject _otherButton;

        /// <summary>
        /// Handed straight to PageOutTransition for the guild button, so that transition is not
        /// fetched from PageRouter.
        /// </summary>
        [SerializeField] private PageTransition _guildTransition;
        [SerializeField] private ButtonData _friendButtonData;
        [SerializeField] private ButtonData _presentButtonData;
        [SerializeField] private ButtonData _informationButtonData;
        [SerializeField] private ButtonData _chatButtonData;
        [SerializeField] private ButtonData _questButtonData;
        [SerializeField] private ButtonData _battleButtonData;
        /// <summary>
        /// Shown instead of _battleButtonData when the arena is not open; Initialize keeps exactly
        /// one of the two active.
        /// </summary>
        [SerializeField] private ButtonData _battleButtonLockData;
        /// <summary>
        /// Its Instance must carry an EventButtonView, which Initialize binds to the view model's
        /// event button data.
        /// </summary>
        [SerializeField] private NodeFactory _eventButtonNode;
        [SerializeField] private ButtonData _missionButtonData;
        [SerializeField] private ButtonData _beginnerMissionButtonData;
        [SerializeField] private ButtonData _storyReadingButtonData;

        [SerializeField] private GameObject _userInfoPlateNode;
        [SerializeField] private Animator _animator;
        [SerializeField] private MyPageCharacterView _myPageCharacterView;

        // ヘッダー　石とコイン
        [SerializeField] [Inline] [OnChanged("OnCheckNull")]
        private GameObject _pointHeaderBase;

        [SerializeField] [Inline] [OnChanged("OnCheckNull")]
        private GameObject _bannerSlideParentNode;

        [SerializeField] [Inline] [OnChanged("OnCheckNull")]
        private GameObject _bannerSlidePrefab;

        /// <summary>
        /// Displays the character view through the render texture that Initialize attaches to it.
        /// </summary>
        [SerializeField] private RawImage _characterRenderTexture;

        private void Awake()
        {
            // Each entry needs ChildPrefab and ParentNode set; the event button is not here
            // because it comes from a NodeFactory.
            var buttons = new ButtonData[]
            {
                _friendButtonData,
                _presentButtonData,
                _informationButtonData,
                _chatButtonData,
                _questButtonData,
                _battleButtonData,
                _battleButtonLockData,
                _missionButtonData,
                _beginnerMissionButtonData,
                _storyReadingButtonData
            };
            foreach (var it in buttons)
            {
                // Passing false keeps the prefab's local position and scale under the parent
                // instead of preserving its world transform.
                it.Button = Instantiate(it.ChildPrefab, it.ParentNode.transform, false);
            }

            // The prefab must carry a BannerSlideMyPage component, or _bannerSlideMyPage is null
            // when Initialize binds it.
            _bannerSlideMyPage =
                Instantiate(_bannerSlidePrefab, _bannerSlideParentNode.transform, false)
                    .GetComponent<BannerSlideMyPage>();

            // A popup opening and any character input both reset the character's idle waiting
            // time; the bool from either stream is passed through as isStopCounting.
            Observable.Merge(PopupController.Instance.OnOpenAsObservable, _myPageCharacterView.CharacterInputAsObservable)
                .Subscribe(isStopCounting => { _myPageCharacterView.ResetWaitingTime(isStopCounting); })
                .AddTo(this);
        }

        private void Start()
        {
            // The background prefab loads asynchronously and is instantiated under _backgroundNode
            // when it arrives.
            MyPageBackgroundLoader.LoadPrefab()
                .Subscribe(x => { Instantiate(x, _backgroundNode.transform, false); })
                .AddTo(this);

            BgmSoundLoader.LoadMyPage()
                .Subscribe(audioClip =>
                {
                    // A missing clip leaves whatever BGM is already playing untouched.
                    if (audioClip == null) return;
                    Debug.Log(audioClip);
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayBgm(audioClip);
                })
                .AddTo(this);

            // Null values are filtered out, so Initialize only ever receives a bound view model.
            _myPageViewModel.Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }

        private void ShowMessageWindow()
        {
        }

        /// <summary>
        /// MyPageViewModelを設定します
        /// </summary>
        public void Bind(MyPageViewModel myPageViewModel)
        {
            // Setting the same instance again does not re-run Initialize, since ReactiveProperty
            // only publishes changed values; a different instance runs Initialize again and adds
            // another set of subscriptions.
            _myPageViewModel.Value = myPageViewModel;
        }

        /// <summary>
        /// MyPageView初期化
        /// </summary>
        private void Initialize(MyPageViewModel viewModel)
        {
            ShowUserInfoPlate(viewModel);
            ShowMessageWindow();
            // Later partner changes rebind the character view; the initial model is bound a few
            // lines below.
            viewModel.PartnerCharaChangedAsObservable
                .Subscribe(mypageCharacterViewModel => { _myPageCharacterView.Bind(mypageCharacterViewModel); })
                .AddTo(this);
            // The render texture is taken from the character view's transform before binding, and
            // the RawImage is enabled only after it has a texture.
            _characterRenderTexture.texture =
                RenderTextureNode.SetRenderTexture(_myPageCharacterView.transform);
            _characterRenderTexture.gameObject.SetActive(true);
            _myPageCharacterView.Bind(viewModel.MyPageCharacterViewModel);
            _eventButtonNode.Instance.GetComponent<EventButtonView>().Bind(viewModel.EventButton);

            // IsOpenArena is read once here, not observed, so the locked or open state only
            // changes when Initialize runs again.
            _battleButtonData.Button.SetActive(viewModel.IsOpenArena);
            _battleButtonLockData.Button.SetActive(!viewModel.IsOpenArena);

            // 初心者ミッションの達成状況をobserve
            viewModel.IsNotAchievedBeginnerMissionIObservable
                .Subscribe(isShow => _beginnerMissionButtonData.ParentNode.SetActive(isShow))
                .AddTo(this);

            // Each stream toggles the notice icon on its button, through ShowButtonIcon.
            ObserveButtonChange(viewModel.ExistsReceivablePresentObservable, _presentButtonData.Button);
            ObserveButtonChange(viewModel.ExistsAchievedButNoRewardReceiveObservable, _missionButtonData.Button);
            // The beginner mission icon is driven separately from the visibility of its whole
            // slot, which the subscription above toggles through ParentNode.
            ObserveButtonChange(viewModel.ExistsAchievedButNoRewardReceiveBeginnerObservable,
                _beginnerMissionButtonData.Button);
            ObserveButtonChange(viewModel.ExistsUnReadStoryObservable, _storyReadingButtonData.Button);
            // The friend icon shows when a friend request or a receivable cheer exists;
            // CombineLatest emits nothing until both streams have emitted once.
            CombineStreamObserveButtonChange(viewModel.FriendRequestIsCommingObservable,
                viewModel.ExistsReceivableCheerObservable, _friendButtonData.Button);

            //所持しているコインと石の情報を表示
            _pointHeaderBase.GetComponent<MyPageHavePointHeaderView>().Bind(viewModel.HavePointHeaderAViewModel);

            // The banner view gets a wrapper view model built from the raw banner data, plus this
            // view.
            IBannerSlideMyPageViewModel mypageBanner = new BannerSlideMyPageViewModel(viewModel.MypageBanner);
            _bannerSlideMyPage.Bind(mypageBanner, this);
            SetClickButtonPageTransitionSetting(viewModel);

            viewModel.OnPlayFirstVoice
                .Subscribe(_myPageCharacterView.OnPlayVoice)
                .AddTo(this);
            // Called only after every subscription above is in place.
            viewModel.EndInitialize();
            _animator.Play("MypageMain_PageIn");
        }

        /// <summary>
        /// MyPageで使用するボタンのクリック時のページ遷移を設定します
        /// </summary>
        private void SetClickButtonPageTransitionSetting(MyPageViewModel viewModel)
        {
            // Clicking the open arena button plays the partner character's page-transition voice,
            // then leaves through the page-out animation.
            _battleButtonData.Button.GetComponent<Button>()
                .OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    CharaVoicePlayer.PlayVoice(CharaVoiceType.PageTrantision,
                        viewModel.MyPageCharacterViewModel.MyPageCharacterModel.CharacterResourceID);

                    PageOutTransition<ArenaMainTransition>();
                })
                .AddTo(this);

            // The locked button only opens the condition popup; any selection in it just closes
            // the popup.
            _battleButtonLockData.Button.GetComponent<Button>()
                .OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    CommonPopupUtil.Open(ARENA_OPENING_CONDITION_POPUP_ID, transform,
                        selectType => { CommonPopupUtil.Close(transform); });
                })
                .AddTo(this);

            // The friend screen gets a new view model built from the same two streams that drive
            // the friend button's icon.
            _friendButtonData.Button.GetComponent<Button>()
                .OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    // Friend, quest, chara and equip transitions come from PopupController and
                    // start immediately, without the page-out animation.
                    IndexFriendTransition transition =
                        PopupController.Instance.GetTransition<IndexFriendTransition>();
                    IndexFriendViewModel friendViewModel =
                        new IndexFriendViewModel(_myPageViewModel.Value.FriendRequestIsCommingObservable,
                            _myPageViewModel.Value.ExistsReceivableCheerObservable);
                    transition.Bind(friendViewModel);
                    TransitionController.Instance.Transition(transition);
                })
                .AddTo(this);

            _questButtonData.Button.GetComponent<Button>()
                .OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    var transition =
                        PopupController.Instance.GetTransition<IndexQuestTransition>();
                    // Quest, chara and equip transitions are all bound to the current partner's
                    // CharacterResourceID, read at click time from the bound view model.
                    transition.Bind(_myPageViewModel.Value.MyPageCharacterViewModel.MyPageCharacterModel
                        .CharacterResourceID);
                    TransitionController.Instance.Transition(transition);
                })
                .AddTo(this);

            _charaButton.GetComponent<Button>()
                .OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    var transition =
                        PopupController.Instance.GetTransition<IndexCharaTransition>();
                    transition.Bind(_myPageViewModel.Value.MyPageCharacterViewModel.MyPageCharacterModel
                        .CharacterResourceID);
                    TransitionController.Instance.Transition(transition);
                })
                .AddTo(this);

            _equipButton.GetComponent<Button>()
                .OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    var transition =
                        PopupController.Instance.GetTransition<IndexEquipTransition>();
                    transition.Bind(_myPageViewModel.Value.MyPageCharacterViewModel.MyPageCharacterModel
                        .CharacterResourceID);
                    TransitionController.Instance.Transition(transition);
                })
                .AddTo(this);

            // The view model handles the other button entirely.
            _otherButton.GetComponent<Button>()
                .OnClickAsObservable(30)
                .Subscribe(_ => { viewModel.OnClickOtherButton(); })
                .AddTo(this);

            // The gacha click only informs the view model, which answers through
            // OnBlockedGachaAsObservable or OnOpenGachaAsObservable below.
            _gachaButton.GetComponent<Button>()
                .OnClickAsObservable(30)
                .Subscribe(_ => { _myPageViewModel.Value.OnClickGachaButton(); })
                .AddTo(this);

            // A blocked gacha shows the blockade popup for gacha and stays on this page.
            _myPageViewModel.Value.OnBlockedGachaAsObservable
                .Subscribe(_ =>
                    BlockadeFunctionPopup.OpenFunctionBlockadePopupA(BlockadePopupType.Gacha))
                .AddTo(this);

            // An allowed gacha leaves through the page-out animation to the gacha main page.
            _myPageViewModel.Value.OnOpenGachaAsObservable
                .Subscribe(_ => { PageOutTransition<GachaMainTransition>(); })
                .AddTo(this);

            // The shop follows the same pattern as the gacha: click, then a blocked or open signal
            // from the view model.
            _shopButton.GetComponent<Button>()
                .OnClickAsObservable(30)
                .Subscribe(_ => { _myPageViewModel.Value.OnClickShopButton(); })
                .AddTo(this);

            _myPageViewModel.Value.OnBlockedShopAsObservable
                .Subscribe(_ =>
                    BlockadeFunctionPopup.OpenFunctionBlockadePopupA(BlockadePopupType.Shop))
                .AddTo(this);

            _myPageViewModel.Value.OnOpenShopAsObservable
                .Subscribe(_ => { PageOutTransition<ShopMainTransition>(); })
                .AddTo(this);

            _guildButton.GetComponent<Button>()
                .OnClickAsObservable(30)
                .Subscribe(_ => { PageOutTransition<GuildTransition>(_guildTransition); })
                .AddTo(this);

            // Beginner and regular missions share OpenMissionPage, told apart only by isBeginner.
            _beginnerMissionButtonData.Button.GetComponent<Button>()
                .OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    viewModel.OpenMissionPage(isBeginner: true);
                })
                .AddTo(this);

            _missionButtonData.Button.GetComponent<Button>()
                .OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    viewModel.OpenMissionPage(isBeginner: false);
                })
                .AddTo(this);

            _storyReadingButtonData.Button.GetComponent<Button>()
                .OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    // The episode transition is fetched and bound to the character episode type
                    // here, then passed in so PageOutTransition uses this bound instance rather
                    // than fetching a fresh one.
                    var transition =
                        PageRouter.Instance.GetTransition<EpisodeReadingTransition>();
                    transition.Bind(EpisodeType.Character);
                    PageOutTransition<EpisodeReadingTransition>(transition);
                })
                .AddTo(this);
        }

        /// <summary>
        /// Stops the current voice, runs PlayPageOutAnimation as a coroutine, then starts a
        /// transition; T is used only when no transition is given, for example
        /// PageOutTransition&lt;ShopMainTransition&gt;() looks one up in PageRouter, while the
        /// guild button passes _guildTransition and T is ignored.
        /// </summary>
        private void PageOutTransition<T>(PageTransition transition = null) where T : PageTransition
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.StopVoice(string.Empty);
            // The transition starts only after the coroutine completes, so the page-out animation
            // always finishes first.
            Observable.FromCoroutine(PlayPageOutAnimation)
                .Subscribe(_ =>
                {
                    // The lookup happens inside the callback, after the animation, not when the
                    // click arrives.
                    transition = transition ?? PageRouter.Instance.GetTransition<T>() as PageTransition;
                    TransitionController.Instance.Transition(transition);
                })
                .AddTo(this);
        }

        /// <summary>
        /// UserInfoPlateを表示します.
        /// </summary>
        /// <param name="viewModel">渡された MyPageViewModel の UserInfoPlateViewModel</param>
        private void ShowUserInfoPlate(MyPageViewModel viewModel)
        {
            // The node must carry a MyPageUserInfoPlateView; it is bound to the plate's own view
            // model taken from the given MyPageViewModel.
            MyPageUserInfoPlateView infoPlateView = _userInfoPlateNode.GetComponent<MyPageUserInfoPlateView>();
            infoPlateView.Bind(viewModel.MypageUserInfoPlateViewModel);
        }

        /// <summary>
        /// 2つのストリームを統合
        /// </summary>
        private void CombineStreamObserveButtonChange(IObservable<bool> left, IObservable<bool> right,
            GameObject button)
        {
            // OR-ing the latest values means either source being true is enough to show the icon.
            Observable.CombineLatest(left, right, (l, r) => l || r)
                .Subscribe(iconEnabled => { ShowButtonIcon(iconEnabled, button); })
                .AddTo(this);
        }

        /// <summary>
        /// 購読したオブジェクトを取得し、ボタンの通知アイコンを更新します
        /// </summary>
        private void ObserveButtonChange(IObservable<bool> onReceivablePresent, GameObject button)
        {
            // Every value, true or false, is forwarded, so the icon follows the stream both ways.
            onReceivablePresent
                .Subscribe(iconEnabled => { ShowButtonIcon(iconEnabled, button); })
                .AddTo(this);
        }

        /// <summary>
        /// ボタンの通知アイコン更新処理
        /// </summary>
        /// <param name="iconEnabled">テキストアイコンの表示/非表示 true:表示 false 非表示</param>
        /// <param name="button">通知アイコンを変えたいボタンのオブジェクト</param>
        private void ShowButtonIcon(bool iconEnabled, GameObject button)
        {
            // The button object must carry a NoticeIconView, since it is used without a null
            // check.
            NoticeIconView noticeIcon = button.GetComponent<NoticeIconView>();
            if (iconEnabled)
            {
                noticeIcon.NoticeIconEnable();
            }
            else
            {
                noticeIcon.NoticeIconDisable();
            }
        }

        /// <summary>
        /// Public so that other code can also wait on the page-out animation; it completes when the
        /// animator reports the clip finished.
        /// </summary>
        public IEnumerator PlayPageOutAnimation()
        {
            yield return _animator.PlayAsync("MypageMain_PageOut");
        }

        /// <summary>
        /// Forwards to the character view's own fade animation; this view keeps no state for it.
        /// </summary>
        public void CharacterFadeInAnimation()
        {
            _myPageCharacterView.PlayMyPageCharacterFadeInAnimation();
        }

        public void CharacterFadeOutAnimation()
        {
            _myPageCharacterView.PlayMyPageCharacterFadeOutAnimation();
        }

        private void OnDestroy()
        {
            // Releases the render texture set up in Initialize that feeds _characterRenderTexture.
            RenderTextureNode.RemoveRenderTexture();
        }
    }
}
