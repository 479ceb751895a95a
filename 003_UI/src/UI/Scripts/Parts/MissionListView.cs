/*
 * Shows the mission popup, with daily, weekly and beginner tabs, a receive-all button and a navi
 * character that speaks voice lines. Bind stores the view model in a reactive property. Start
 * subscribes to that property, so Initialize runs as soon as a non-null view model is present: it
 * binds the three tab lists, wires tab switching and the receive-all button, and selects a default
 * tab. Bind also loads the navi character prefab, and the voice subscriptions are only set up
 * after it is instantiated, so the entry voice and face change happen once the character exists.
 * The active tab is a read-only reactive property built from the tabs' activation events.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssetBundles;
using Program.Scripts.Domains.Missions;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Mission;
using UI.Scripts.PageViewModels.Mission;
using UI.Scripts.Parts.Mission;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils.RenderTextureNode;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace UI.Scripts.Parts
{
    public class MissionListView : Popup
    {
        /// <summary>
        /// Animator state names played by Open and Close respectively.
        /// </summary>
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
        /// <summary>
        /// Used both to load the navi prefab and to build its view model.
        /// </summary>
        private const string MISSION_NAVI_ID = "Nav0002";
        /// <summary>
        /// SetRenderTexture and RemoveRenderTexture in OnDestroy must use the same index so that
        /// the texture released on destroy is the one created here.
        /// </summary>
        private const int RENDER_TEXTURE_CAMERA_INDEX = 1;

        /// <summary>
        /// White at 25% alpha, applied to the popup filter when Initialize runs.
        /// </summary>
        private static readonly Color POPUP_FILTER_COLOR = new Color(1, 1, 1, 0.25f);

        [Tooltip("ページ開閉のアニメーション")] [SerializeField]
        private Animator _openCloseAnimator;

        [Tooltip("閉じるボタン")] [SerializeField]
        Button _closeButton;

        [Tooltip("デイリーミッションリスト")] [SerializeField]
        private MissionTabListView _dailyMissionList;

        [Tooltip("ウィークリーミッションリスト")] [SerializeField]
        private MissionTabListView _weeklyMissionList;
        
        [Tooltip("初心者ミッションリスト")] [SerializeField]
        private MissionTabListView _beginnerMissionList;

        [Tooltip("一括受取ボタン")] [SerializeField]
        Button _allReceiveButton;

        [Tooltip("ナビキャラの親GameObject")] [SerializeField]
        private GameObject _naviCharaParentGameObject;

        [Tooltip("ナビキャラのアニメーションを描画するRenderTexture")] [SerializeField]
        private RawImage _naviCharacterRenderTexture;

        [System.Serializable]
        class VoiceAndFaceData
        {
            /// <summary>
            /// D4 zero-pads the ID to four digits, so voiceAudioClipID 7 gives bundle and resource
            /// names ending in 0007.
            /// </summary>
            private const string ASSET_BUNDLE_NAME = "mission/voice/makhia/{0:D4}";
            private const string VOICE_RESOURCE_NAME = "Vo_Woman_mission_Makhia_{0:D4}";

            [Tooltip("ボイスオーディオクリップ")]
            [SerializeField]
            public int voiceAudioClipID;

            [Tooltip("表情ID")]
            [SerializeField]
            public int faceID;

            /// <summary>
            /// Each call starts a new asset bundle load for the clip.
            /// </summary>
            public IObservable<AudioClip> GetAudioClipAsObservable() =>
                AssetBundleManager.OnLoadAsset<AudioClip>(
                    string.Format(ASSET_BUNDLE_NAME, voiceAudioClipID),
                    string.Format(VOICE_RESOURCE_NAME, voiceAudioClipID));
        }

        [Tooltip("初心者アイコン画像")] [SerializeField]
        private Image _beginnerIconImage;

        [Tooltip("未受取の報酬がある時の遷移時のボイス一覧")]
        [SerializeField]
        private List<VoiceAndFaceData> OnTransitionReceivableVoices;

        [Tooltip("未受取の報酬が無い時の遷移時のボイス一覧")]
        [SerializeField]
        private List<VoiceAndFaceData> OnTransitionNotReceivableVoices;

        [Tooltip("デイリーミッションを全て達成した時のボイス一覧")]
        [SerializeField]
        private List<VoiceAndFaceData> OnCompleteDailyMissionVoices;

        [Tooltip("ウィークリーミッションを全て達成した時のボイス一覧")]
        [SerializeField]
        private List<VoiceAndFaceData> OnCompleteWeeklyMissionVoices;

        [Tooltip("報酬受け取り時のボイス一覧")] [SerializeField]
        private List<VoiceAndFaceData> OnReceiveVoices;

        private MissionNaviCharaView _naviCharaView;

        private readonly ReactiveProperty<IMissionListViewModel> _viewModel = new ReactiveProperty<IMissionListViewModel>();
        /// <summary>
        /// Assigning a new Disposable disposes the previous one, so the receive-all button's
        /// interactable state follows only the currently active tab.
        /// </summary>
        private readonly SerialDisposable _subscription = new SerialDisposable();
        /// <summary>
        /// Created in SetupActiveTabChanging and null until then; its value stays null until some
        /// tab first activates.
        /// </summary>
        private IReadOnlyReactiveProperty<MissionTabListView> _activeTab;
        private bool _isBeginner;
        
        public void Bind(IMissionListViewModel viewModel, bool isBeginner)
        {
            // Setting this triggers Initialize through the subscription made in Start; assigning
            // the same instance again does not re-run it, because ReactiveProperty skips values
            // equal to the current one.
            _viewModel.Value = viewModel;
            _isBeginner      = isBeginner;
            LoadNaviCharaPrefab(viewModel);
        }

        private void LoadNaviCharaPrefab(IMissionListViewModel viewModel)
        {
            NaviCharaLoader.LoadPrefab(NaviCharaType.Mission, MISSION_NAVI_ID)
                .Subscribe((prefab) =>
                {
                    GameObject gameObject = Instantiate(prefab);
                    gameObject.transform.SetParent(_naviCharaParentGameObject.transform, false);
                    _naviCharaView = gameObject.GetComponent<MissionNaviCharaView>();
                    _naviCharaView.Bind(new MissionNaviCharaViewModel(MISSION_NAVI_ID));
                    // The RawImage shows what the camera under the navi parent renders, so the
                    // character appears inside the popup UI.
                    _naviCharacterRenderTexture.texture = RenderTextureNode.SetRenderTexture(_naviCharaParentGameObject.transform, RENDER_TEXTURE_CAMERA_INDEX);
                    _naviCharacterRenderTexture.gameObject.SetActive(true);
                    // Voices are set up only here, after _naviCharaView is assigned, so the face
                    // change that accompanies the first voice has a view to act on.
                    SetupVoicePlaying(viewModel);
                })
                .AddTo(this);
        }

        public IObservable<Unit> OnClickCloseAsObservable()
        {
            return _closeButton.OnClickAsObservable();
        }

        public override IEnumerator Open()
        {
            // Activated before animating, because an inactive Animator cannot play the open state.
            gameObject.SetActive(true);
            yield return _openCloseAnimator.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            // Deactivated only after the close animation has finished, so it remains visible while
            // closing.
            yield return _openCloseAnimator.PlayAsync(POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// SetupActiveTabChanging must run before SetupAllReceiveButtonPushing, which subscribes to
        /// the _activeTab it creates; SelectDefaultTab comes after both so that the first tab
        /// activation already reaches the receive-all button binding.
        /// </summary>
        private void Initialize(IMissionListViewModel viewModel)
        {
            _dailyMissionList.Bind(viewModel.DailyMissionList, this);
            _weeklyMissionList.Bind(viewModel.WeeklyMissionList, this);
            _beginnerMissionList.Bind(viewModel.BeginnerMissionList, this);

            CheckBeginnerTabDisplay(viewModel);

            SetupActiveTabChanging();
            SetupAllReceiveButtonPushing(viewModel);
            LoadBeginnerIconImage();
            SelectDefaultTab();
            PopupController.Instance.ChangeFilterColor(POPUP_FILTER_COLOR);
        }

        private void Awake()
        {
            // Keeps the popup hidden until Open activates it; _subscription is disposed along with
            // this component.
            gameObject.SetActive(false);
            _subscription.AddTo(this);
        }

        private void Start()
        {
            // The close button asks PopupController to close the popup rather than calling Close
            // directly.
            OnClickCloseAsObservable()
                .Subscribe(_ => PopupController.Instance.CloseStartAsCoroutine())
                .AddTo(this);

            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }

        private void ChangeCharacterFace(int faceID)
        {
            // Skips the face change when no MissionNaviCharaView is present.
            if (_naviCharaView != null)
            {
                _naviCharaView.ChangeFace(faceID);
            }
        }
        
        /// <summary>
        /// リストからランダムにボイスを再生し、表情を切り替える
        /// </summary>
        private void PlayNaviCharacterRandomVoiceAndChangeFace(List<VoiceAndFaceData> voiceAndFaceDataList)
        {
            // An empty list plays nothing and leaves the face unchanged.
            if (voiceAndFaceDataList.Count <= 0) return;

            // The int overload of Random.Range excludes its upper bound, so with 3 entries the
            // index is 0, 1 or 2.
            var voiceAndFaceData = voiceAndFaceDataList[Random.Range(0, voiceAndFaceDataList.Count)];
            voiceAndFaceData.GetAudioClipAsObservable()
                .Subscribe(audioClip => SingletonMonoBehaviour<SoundPlayer>.Instance.PlayVoice(audioClip));
            
            // The face changes at once, while the voice clip is still loading.
            ChangeCharacterFace(voiceAndFaceData.faceID);
        }

        private OnTransitionVoiceType GetOnTransitionVoiceType(IMissionListViewModel viewModel)
        {
            // A list counts as complete when every mission is Completed or RewardGot;
            // DefaultIfEmpty makes an empty list count as incomplete. For example, [RewardGot,
            // Completed] is complete, while [Completed, InProgress] and [] are not.
            bool isDailyComplete = viewModel.DailyMissionList.Value.MissionListCardViewModels
                .Select(mission => mission.Condition.Value)
                .DefaultIfEmpty(ClearCondition.InProgress)
                .All(condition => condition != ClearCondition.InProgress);
            bool isWeeklyComplete = viewModel.WeeklyMissionList.Value.MissionListCardViewModels
                .Select(mission => mission.Condition.Value)
                .DefaultIfEmpty(ClearCondition.InProgress)
                .All(condition => condition != ClearCondition.InProgress);

            // Completion outranks receivability: when both lists are complete, the voices of both
            // are pooled.
            if (isDailyComplete && isWeeklyComplete) return OnTransitionVoiceType.CompleteDailyAndWeekly;
            if (isDailyComplete) return OnTransitionVoiceType.CompleteDaily;
            if (isWeeklyComplete) return OnTransitionVoiceType.CompleteWeekly;
            
            // Receivable means at least one mission in any of the three lists is Completed but not
            // yet received; RewardGot missions do not count.
            bool hasMissionReceivable = viewModel.DailyMissionList.Value.MissionListCardViewModels
                .Concat(viewModel.WeeklyMissionList.Value.MissionListCardViewModels)
                .Concat(viewModel.BeginnerMissionList.Value.MissionListCardViewModels)
                .Any(mission => mission.Condition.Value == ClearCondition.Completed);
            return hasMissionReceivable ? OnTransitionVoiceType.Receivable : OnTransitionVoiceType.NotReceivable;
        }

        private List<VoiceAndFaceData> GetOnTransitionVoices(OnTransitionVoiceType type)
        {
            switch (type)
            {
                case OnTransitionVoiceType.CompleteDailyAndWeekly:
                    // Builds a new list with the daily voices followed by the weekly ones, so the
                    // random pick covers both.
                    return new List<VoiceAndFaceData>(OnCompleteDailyMissionVoices.Concat(OnCompleteWeeklyMissionVoices));
                case OnTransitionVoiceType.CompleteDaily:
                    return OnCompleteDailyMissionVoices;
                case OnTransitionVoiceType.CompleteWeekly:
                    return OnCompleteWeeklyMissionVoices;
                case OnTransitionVoiceType.Receivable:
                    return OnTransitionReceivableVoices;
                case OnTransitionVoiceType.NotReceivable:
                    return OnTransitionNotReceivableVoices;
            }

            // Reached only for a type not listed above; the empty list makes the caller play
            // nothing.
            return new List<VoiceAndFaceData>();
        }

        private void LoadBeginnerIconImage()
        {
            // The beginner icon stays hidden until its sprite has loaded.
            CommonIconLoader.LoadBeginnerIconImage().
                Subscribe((sprite) =>
                {
                    _beginnerIconImage.sprite = sprite;
                    _beginnerIconImage.gameObject.SetActive(true);
                });
        }

        private void SelectDefaultTab()
        {
            var tabLists = new []{_dailyMissionList, _weeklyMissionList, _beginnerMissionList};
            
            // Beginner users get the beginner tab first; if it cannot be activated, or the user is
            // not a beginner, the tabs are tried in order daily, weekly, beginner, stopping at the
            // first that activates.
            if (_isBeginner) {
                if (_beginnerMissionList.TryActivateTab()) {
                    return;
                }
            }

            foreach (var tabList in tabLists) {
                if (tabList.TryActivateTab()) {
                    break;
                }
            }
        }

        private void CheckBeginnerTabDisplay(IMissionListViewModel viewModel)
        {
            viewModel.BeginnerMissionList
                .Subscribe(missionList =>
                {
                    // The beginner group stays visible while any beginner mission's reward has not
                    // yet been received; this is re-checked on each BeginnerMissionList emission,
                    // not on each mission's condition change.
                    _beginnerMissionList.ChangeMissionGroupVisible(missionList.MissionListCardViewModels.Exists(x => x.Condition.Value != ClearCondition.RewardGot));
                })
                .AddTo(this);
        }

        private void SetupActiveTabChanging()
        {
            // When a tab's active state is disabled, the default selection runs again so that
            // another tab takes over.
            Observable.Merge(
                    _dailyMissionList.ActiveTabDisableObservable,
                    _weeklyMissionList.ActiveTabDisableObservable,
                    _beginnerMissionList.ActiveTabDisableObservable)
                .Subscribe(x => SelectDefaultTab())
                .AddTo(this);

            _activeTab = Observable.Merge(
                    _dailyMissionList.OnActiveAsObservable().Select(_ => _dailyMissionList),
                    _weeklyMissionList.OnActiveAsObservable().Select(_ => _weeklyMissionList),
                    _beginnerMissionList.OnActiveAsObservable().Select(_ => _beginnerMissionList))
                .ToReadOnlyReactiveProperty();
        }

        private void SetupAllReceiveButtonPushing(IMissionListViewModel viewModel)
        {
            _activeTab
                .Where(x => x != null)
                .Subscribe((tabList) =>
                {
                    // Replaces the previous tab's binding through the SerialDisposable.
                    _subscription.Disposable = tabList.IsReceivable.SubscribeToInteractable(_allReceiveButton);
                }).AddTo(this);

            // Receives everything on the tab that is active at the time of the click.
            _allReceiveButton.OnClickAsObservable()
                .Subscribe(_ => { viewModel.OnClickAllReceive(_activeTab.Value.ViewModel.Value); })
                .AddTo(this);
        }

        /// <summary>
        /// ナビキャラのボイス再生を行う処理
        /// 報酬受け取り成功後 -> 受け取り時のボイスを再生する
        /// ミッション画面遷移後 -> 一律でボイスを再生する(受け取り可能なものがある、ない)
        /// </summary>
        private void SetupVoicePlaying(IMissionListViewModel viewModel)
        {
            // Plays a receive voice for each successful receive, so one receive-all produces one
            // voice per emission.
            viewModel.OnSuccessReceiveAsObservable()
                .Subscribe(_ =>
                {
                    PlayNaviCharacterRandomVoiceAndChangeFace(OnReceiveVoices);
                })
                .AddTo(this);

            // Observable.Return emits synchronously, so the entry voice is chosen and played right
            // away, during this call.
            Observable.Return(Unit.Default)
                .Subscribe(_ =>
                {
                    // ミッション受け取り可能であるか調べる
                    OnTransitionVoiceType onTransitionVoiceType = GetOnTransitionVoiceType(viewModel);
                    List<VoiceAndFaceData> voiceAndFaceDataList = GetOnTransitionVoices(onTransitionVoiceType);

                    PlayNaviCharacterRandomVoiceAndChangeFace(voiceAndFaceDataList);
                })
                .AddTo(this);
        }

        private void OnDestroy()
        {
            // Releases the render texture created in LoadNaviCharaPrefab at the same camera index.
            RenderTextureNode.RemoveRenderTexture(RENDER_TEXTURE_CAMERA_INDEX);
        }
    }
}
