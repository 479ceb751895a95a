/*
 * Backs the my page screen: it builds child view models for the character, point header, user info
 * plate and event button, and turns notification summaries and button clicks into observables for
 * the view. One partner change Subject is shared with the user info plate and the Other
 * transition, and a signal on it refetches the page's character. Blockade info, loaded in the
 * background, decides whether shop and gacha clicks open or report a block. EndInitialize fires
 * the beginner mission flag and then EndInfo, which leads either to the support usage popup or
 * straight to the first voice, so the view must subscribe first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.FunctionBlockade;
using Program.Scripts.Components.MyPage;
using Program.Scripts.Domains;
using Program.Scripts.Domains.FunctionBlockade;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.MyPage;
using Program.Scripts.Domains.NotificationSummary;
using Program.Scripts.Domains.SupportUser.SupportUsage;
using UI.Scripts.Interfaces;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Notice;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Mission;
using UI.Scripts.PageTransitions.Mypage;
using UI.Scripts.PageViewModels.Notice;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UnityEngine;
using UniRx;

namespace UI.Scripts.PageViewModels.Mypage
{
    public class MyPageViewModel
    {
        private readonly List<MyPageBanner> _mypageBanner;
        private readonly IHavePointHeaderAViewModel _havePointHeaderAViewModel;
        private readonly Result _supportUserResult;
        private readonly MypageUserInfoPlateViewModel _mypageUserInfoPlateViewModel;
        private readonly bool _isDuringEvent;
        private readonly bool _isOpenArena;
        private bool _isNotAchievedBeginnerMission;
        private FunctionBlockadeInfo _functionBlockadeInfo;
        /// <summary>
        /// Shared by reference with the user info plate and the Other transition; a signal on it is
        /// what drives PartnerCharaChangedAsObservable to reload the character.
        /// </summary>
        private readonly Subject<Unit> _partnerCharaChangedAsObservable = new Subject<Unit>();
        /// <summary>
        /// Holds the current character view model; the partner reload chain replaces it each time
        /// it produces a new one, so MyPageCharacterViewModel returns the latest.
        /// </summary>
        private readonly ReactiveProperty<MyPageCharacterViewModel> _myPageCharacterViewModel = new ReactiveProperty<MyPageCharacterViewModel>();
        /// <summary>
        /// Captured once, when the view model is built; every Exists* stream below derives from
        /// this same source.
        /// </summary>
        private readonly IObservable<NotificationSummary> _notificationSummaryObservable = MyData.NotificationSummaryData.NotificationSummary;
        /// <summary>
        /// Plain Subject with no replay: a value is seen only by subscribers attached before
        /// EndInitialize, or before the mission list opened by OpenMissionPage pushes to it.
        /// </summary>
        private readonly Subject<bool> _isNotAchievedBeginnerMissionSubject = new Subject<bool>();
        private readonly bool _isTitleOfter;
        private Subject<Unit> _onOpenGachaSubject = new Subject<Unit>();
        private readonly Subject<Unit> _onBlockedGacha = new Subject<Unit>();
        private readonly Subject<Unit> _onOpenShopSubject = new Subject<Unit>();
        private readonly Subject<Unit> _onBlockedShop = new Subject<Unit>();
        /// <summary>
        /// Emits once the start sequence is done: at once when not coming from the title, otherwise
        /// when the information popup closes.
        /// </summary>
        private readonly Subject<Unit> _endInfo = new Subject<Unit>();
        /// <summary>
        /// Signals the view to play the first voice; raised after the support popup button is
        /// pressed, after EndInfo when there is no support result, and when the mission list
        /// closes.
        /// </summary>
        private readonly Subject<bool> _onPlayFirstVoice = new Subject<bool>();

        public MyPageViewModel(
            List<MyPageBanner> myPageBanners,
            Result supportUserResult,
            MyPageCharacter mypageCharacter,
            GameObject gameObject,
            GameUser gameUser,
            bool isDuringEvent,
            bool isOpenArena,
            bool isNotAchievedBeginnerMission,
            bool isTitleOfter
        )
        {
            _mypageBanner = myPageBanners;
            _supportUserResult = supportUserResult;
            var model = new MyPageCharacterModel(mypageCharacter);
            _myPageCharacterViewModel.Value = new MyPageCharacterViewModel(model);
            _havePointHeaderAViewModel = new HavePointHeaderAViewModel(gameObject);
            _mypageUserInfoPlateViewModel =
                new MypageUserInfoPlateViewModel(gameUser, gameObject, _partnerCharaChangedAsObservable);
            _isDuringEvent = isDuringEvent;
            _isOpenArena = isOpenArena;
            _isNotAchievedBeginnerMission = isNotAchievedBeginnerMission;
            _isTitleOfter = isTitleOfter;
            // Runs asynchronously; FunctionBlockadeInfo stays null until the result arrives, so
            // shop and gacha clicks before then are taken as not blocked, as ButtonController does.
            LoadFunctionBlockade();
            EventButton = new EventButtonViewModel();
        }

        public IEventButtonViewModel EventButton { get; private set; }
        public MyPageCharacterViewModel MyPageCharacterViewModel => _myPageCharacterViewModel.Value;

        /// <summary>
        /// Built anew on every property read, so each subscriber gets its own chain: per signal it
        /// fetches the page data once, wraps its character in a new view model, stores it in
        /// _myPageCharacterViewModel and emits it. Two subscribers mean two fetches and two stores
        /// per signal.
        /// </summary>
        public IObservable<MyPageCharacterViewModel> PartnerCharaChangedAsObservable =>
            _partnerCharaChangedAsObservable
                .SelectMany(_ => MyPageComponent.GetInstance().Get())
                .Select(x => new MyPageCharacterModel(x.MyPageCaracter))
                .Select(charaModel =>
                {
                    var myPageCharacterViewModel = new MyPageCharacterViewModel(charaModel);
                    _myPageCharacterViewModel.Value = myPageCharacterViewModel;
                    return myPageCharacterViewModel;
                });

        public IHavePointHeaderAViewModel HavePointHeaderAViewModel => _havePointHeaderAViewModel;
        public List<MyPageBanner> MypageBanner => _mypageBanner;

        public Result SupportUserResult => _supportUserResult;

        /// <summary>
        /// Each summary the source emits is flattened with SelectMany into one bool stream for its
        /// present flag; the following Exists* properties apply the same pattern to other flags,
        /// two of them through the Friend part.
        /// </summary>
        public IObservable<bool> ExistsReceivablePresentObservable =>
            _notificationSummaryObservable.SelectMany(noti => noti.OnExistsReceivablePresent());

        public IObservable<bool> ExistsUnReadChatObservable =>
            _notificationSummaryObservable.SelectMany(noti => noti.OnExistsUnReadChat());

        public IObservable<bool> ExistsAchievedButNoRewardReceiveObservable =>
            _notificationSummaryObservable.SelectMany(noti => noti.OnExistsAchievedButNoRewardReceive());

        public IObservable<bool> ExistsAchievedButNoRewardReceiveBeginnerObservable =>
            _notificationSummaryObservable.SelectMany(noti => noti.OnExistsAchievedButNoRewardReceiveBeginner());

        public IObservable<bool> FriendRequestIsCommingObservable =>
            _notificationSummaryObservable.SelectMany(noti => noti.Friend.OnFriendRequestIsComming());

        public IObservable<bool> ExistsReceivableCheerObservable =>
            _notificationSummaryObservable.SelectMany(noti => noti.Friend.OnExistsReceivableCheer());

        public IObservable<bool> ExistsUnReadStoryObservable =>
            _notificationSummaryObservable.SelectMany(noti => noti.OnExistsUnReadStory());

        public MypageUserInfoPlateViewModel MypageUserInfoPlateViewModel => _mypageUserInfoPlateViewModel;

        public bool IsDuringEvent => _isDuringEvent;

        public bool IsOpenArena => _isOpenArena;

        public IObservable<bool> IsNotAchievedBeginnerMissionIObservable =>
            _isNotAchievedBeginnerMissionSubject.AsObservable();

        public FunctionBlockadeInfo FunctionBlockadeInfo => _functionBlockadeInfo;

        public IObservable<Unit> OnOpenGachaAsObservable => _onOpenGachaSubject.AsObservable();
        public IObservable<Unit> OnBlockedGachaAsObservable => _onBlockedGacha.AsObservable();
        public IObservable<Unit> OnOpenShopAsObservable => _onOpenShopSubject.AsObservable();
        public IObservable<Unit> OnBlockedShopAsObservable => _onBlockedShop.AsObservable();
        public IObservable<Unit> EndInfo => _endInfo;

        public IObservable<bool> OnPlayFirstVoice => _onPlayFirstVoice.AsObservable();

        /// <summary>
        /// The view listens on OnOpenShopAsObservable and OnBlockedShopAsObservable; exactly one of
        /// them fires per click, chosen by the loaded blockade info.
        /// </summary>
        public void OnClickShopButton()
        {
            if (FunctionBlockadeInfo != null && FunctionBlockadeInfo.IsBlockShop())
            {
                _onBlockedShop.OnNext(Unit.Default);
            }
            else
            {
                _onOpenShopSubject.OnNext(Unit.Default);
            }
        }

        /// <summary>
        /// Same rule as the shop button, checked against IsBlockGacha.
        /// </summary>
        public void OnClickGachaButton()
        {
            if (FunctionBlockadeInfo != null && FunctionBlockadeInfo.IsBlockGacha())
            {
                _onBlockedGacha.OnNext(Unit.Default);
            }
            else
            {
                _onOpenGachaSubject.OnNext(Unit.Default);
            }
        }

        /// <summary>
        /// Binding the shared partner subject lets a partner change made from the Other page reach
        /// PartnerCharaChangedAsObservable subscribers here.
        /// </summary>
        public void OnClickOtherButton()
        {
            var transition = PopupController.Instance.GetTransition<IndexOtherTransition>();
            transition.Bind(_partnerCharaChangedAsObservable);
            TransitionController.Instance.Transition(transition);
        }

        /// <summary>
        /// 機能規制情報を読み込む
        /// </summary>
        private void LoadFunctionBlockade()
        {
            // Only the latest info is kept; on failure the error is logged and rethrown from the
            // error handler.
            GetFunctionBlockadeComponent.Instance.GetFunctionBlockadeList().Subscribe(
                info => { _functionBlockadeInfo = info; },
                ex =>
                {
                    Debug.LogError("Failed to Get:" + ex.Message);
                    throw ex;
                }
            );
        }

        /// <summary>
        /// Order matters: the subscriptions to EndInfo are made before _endInfo is raised below,
        /// because the Subject does not replay and a later subscription would miss the single
        /// emission.
        /// </summary>
        public void EndInitialize()
        {
            // Fires the beginner mission flag given at construction; views must already be
            // subscribed to IsNotAchievedBeginnerMissionIObservable.
            _isNotAchievedBeginnerMissionSubject.OnNext(_isNotAchievedBeginnerMission);
            if (!SupportUserResult.IsEmpty())
            {
                // With a support result, the popup is shown one second after EndInfo and only if
                // at least one player selected this user; the first voice then waits for the popup
                // button.
                EndInfo.Delay(TimeSpan.FromSeconds(1))
                       .Where(_ => SupportUserResult.SelectedCount != 0)
                       .Subscribe(_ =>
                       {
                           ShowSupportUsageResultPopup();
                       });
            }
            else
            {
                // Without a support result, the first voice plays as soon as EndInfo fires.
                EndInfo.Subscribe(_ => { _onPlayFirstVoice.OnNext(true); });
            }

            if (_isTitleOfter)
            {
                var information = PopupController.Instance.GetTransition<InformationTransition>();
                TransitionController.Instance.Transition(information);
                // EndInfo is held back until this information popup reports Close.
                information.TransitionEvent.Where(x =>
                                   x == PopupTransition.Event.Close)
                           .Subscribe(_ =>
                           {
                               _endInfo.OnNext(Unit.Default);
                           });
            }
            else
            {
                _endInfo.OnNext(Unit.Default);
            }
        }

        /// <summary>
        /// Format string: {0} takes the selected count and {1} the summed reward amount.
        /// </summary>
        private const string POPUP_TEXT = "{0}人のプレイヤーにサポートユーザーとして選ばれました。\n\n報酬として{1}ゴールドを獲得しました。";
        /// <summary>
        /// Used both to fetch the popup's config and to listen for its button, so the two calls
        /// address the same popup.
        /// </summary>
        private const int SUPPORT_USAGE_RESULT_POPUP_ID = 81;

        private void ShowSupportUsageResultPopup()
        {
            var viewModel = PopupController.Instance.GetCommonPopupTransition(SUPPORT_USAGE_RESULT_POPUP_ID);
            var selectedCount = SupportUserResult.SelectedCount;
            // Sums the amount of every reward; for rewards of 100 and 50 with SelectedCount 3, the
            // body text gets 3 and 150.
            var rewardAmount = SupportUserResult.Rewards.Sum(x => x.Amount);
            viewModel.Config.BodyText = String.Format(POPUP_TEXT, selectedCount, rewardAmount);
            PopupController.Instance.ObservableCommonPopupSelectButton(SUPPORT_USAGE_RESULT_POPUP_ID).Subscribe(
                observable =>
                {
                    // Closing the popup and the first voice both wait for the player's button
                    // press.
                    PopupController.Instance.CloseStartAsCoroutine();
                    _onPlayFirstVoice.OnNext(true);
                });
            // Called after the count and sum are read, so the text is built from the values as
            // they were before Flush.
            SupportUserResult.Flush();
        }

        /// <summary>
        /// isBeginner is passed to the mission list along with the beginner subject, so that page
        /// can push an updated beginner state to this view model's subscribers; closing it plays
        /// the first voice.
        /// </summary>
        public void OpenMissionPage(bool isBeginner)
        {
            var transition = PopupController.Instance.GetTransition<MissionListTransition>();
            transition.TransitionEvent.Where(x => x == PopupTransition.Event.Close).Subscribe(
                x => { _onPlayFirstVoice.OnNext(true); });
            transition.SetBeginner(_isNotAchievedBeginnerMissionSubject, isBeginner);
            TransitionController.Instance.Transition(transition);
        }
    }
}
