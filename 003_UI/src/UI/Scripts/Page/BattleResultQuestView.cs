/*
 * Runs the quest battle result screen. Bind stores a view model in a reactive property, and Start
 * runs Initialize for each non-null value it holds. Initialize loads the character art, binds the
 * mission board and fade, starts the intro animations and plays the voice. The intro plays the
 * panel transition, then the rank and mission animations together, then opens the view model's
 * popup and slides in the Next button. The first Next click plays the page migration and fills the
 * reward list, and after that the other buttons are wired or unwired as the view model's
 * transition state changes. The next-story, retry and quest-select buttons may first show a friend
 * request prompt for a supporter who is neither a friend nor an NPC, and then hand control to the
 * view model.
 */
using System;
using System.Collections.Generic;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Parts.MyPage;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UniRx;
using Program.Scripts.Components.Friend.FriendApplicant;
using Program.Scripts.Domains;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Extensions;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Battle;
using UI.Scripts.Parts.Common;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Page
{
    /// <summary>
    /// クエストのリザルト画面
    /// </summary>
    public class BattleResultQuestView : MonoBehaviour
    {
        /// <summary>
        /// Popup IDs passed to PopupController to look up the popup's transition config and to open
        /// that popup.
        /// </summary>
        private const int CONFIRM_FRIEND_REQUEST_POPUP_ID = 16;
        private const int CANNOT_REQUEST_FRIEND_POPUP_ID = 17;
        /// <summary>
        /// The {0} placeholder is filled with the display name of the CantFriendRequestCause in
        /// ShowCantFriendRequestPopup.
        /// </summary>
        private const string CANNOT_REQUEST_FRIEND_POPUP_BODY_TEXT = "{0}ため、\nフレンド申請を行うことができません。";
        /// <summary>
        /// Animator state names passed to PlayAsync, so they must match state names in the assigned
        /// animators.
        /// </summary>
        private const string RESULT_QUEST_TRANSITION_STATE = "BattleResultQuest_Transition";
        private const string RESULT_QUEST_MIGRATION_STATE = "BattleResultQuest_StateMigration";
        private const string NEXT_BUTTON_APPEAR_STATE = "BattleResultQuestNextButtonGroup_Transition";

        [SerializeField, Header("結果表示の板")] private NodeFactory _questMissionGroupViewNode;

        [SerializeField, Header("スライドリストBのNode")] private NodeFactory _slideListResultItemNode;

        [SerializeField, Header("Nextボタン")] private Button _nextButton;

        [SerializeField, Header("次のストーリーボタン")]
        private Button _nextStoryButton;

        [SerializeField, Header("リトライボタン")] private Button _retryButton;

        [SerializeField, Header("クエスト選択ボタン")]
        private Button _questSelectionButton;

        [SerializeField, Header("FadeNode")] private NodeFactory _fadeNode;

        [SerializeField, Header("リザルトクエストアニメーター")]
        private Animator _resultQuestAnimator;

        [SerializeField, Header("ネクストボタンスライドインアニメーター")]
        private Animator _nextButtonAnimator;

        [SerializeField, Header("キャラ立ち絵のNode")] private GameObject _characterImagePartsNode;

        [SerializeField, Header("キャラ立ち絵のprefab")]
        private MyPageCharacterNodeView _characterStandingPictureImage;

        [SerializeField, Header("キャラ立ち絵シルエットのNode")]
        private List<Image> _pageInnerCharaImageList;

        /// <summary>
        /// Start subscribes to this property, so each new non-null view model triggers Initialize.
        /// Assigning the same instance again does not notify, because ReactiveProperty skips equal
        /// values.
        /// </summary>
        private readonly ReactiveProperty<IBattleResultQuestViewModel> _viewModel = new ReactiveProperty<IBattleResultQuestViewModel>();
        private QuestMissionGroupView _missionGroupView;
        /// <summary>
        /// Recreated by each RegisterButtonEvents call and disposed when the view model reports a
        /// transition starting. It is null until the first registration, which is why ButtonSetUp
        /// checks it before disposing.
        /// </summary>
        private CompositeDisposable _buttonSubscriptions;
        /// <summary>
        /// Set in Initialize before PlaySound runs, because PlaySound and its error log read this
        /// field rather than a parameter.
        /// </summary>
        private string CharacterResourceID;
        private FadeCanvasBattleResultView _fade;
        /// <summary>
        /// Set on the first non-NPC pass through ShowConfirmFriendRequestPopup. After that, every
        /// button goes straight to CallMethodByType, so the friend request prompt is shown at most
        /// once for this view.
        /// </summary>
        private bool _isProcessed;

        /// <summary>
        /// 初期化
        /// </summary>
        public void Bind(IBattleResultQuestViewModel viewModel)
        {
            // Works before or after Start, because subscribing to a ReactiveProperty replays its
            // current value.
            _viewModel.Value = viewModel;
        }

        private void Initialize(IBattleResultQuestViewModel viewModel)
        {
            CharacterResourceID = viewModel.PortlaitCharaResourceID;
            LoadBattleResultCharaImage(viewModel.PortlaitCharaResourceID);
            // Must be assigned before StartAnimaion, because PlayMissionGroupAnimation reads
            // _missionGroupView while the animation list is being built.
            _missionGroupView = _questMissionGroupViewNode.Instance.GetComponent<QuestMissionGroupView>();
            _missionGroupView.Bind(viewModel.MissionGroupViewModel);

            // The fade must be bound here because every button path except a direct retry runs
            // StartFadeIn on it.
            _fade = _fadeNode.Instance.GetComponent<FadeCanvasBattleResultView>();
            _fade.Bind();

            StartAnimaion();
            PlaySound();
        }

        private void LoadBattleResultCharaImage(string resourceId)
        {
            // Every silhouette image gets the same whole-character image. Each load is tied to
            // this GameObject's lifetime through AddTo(this).
            _pageInnerCharaImageList.ForEach(x =>
            {
                MyPageCharacterImageLoader.LoadWholeCharacter(resourceId).SubscribeToImage(x).AddTo(this);
            });

            SetCharacterFaceImage(resourceId);
        }

        private void SetCharacterFaceImage(string resourceId)
        {
            // Passing false keeps the parent's local layout for the new standing picture instead
            // of its world position.
            var view = Instantiate(_characterStandingPictureImage, _characterImagePartsNode.transform, false);
            var model = new MyPageCharacterModel(resourceId, null);
            view.InitCharacterImage(model, 15);
        }

        private void StartAnimaion()
        {
            // Concat subscribes to each observable only after the previous one completes. The
            // result is the panel transition, then the mission group animations, then the Next
            // button slide-in.
            var animationPlayables = Observable.Concat(
                new List<IObservable<Unit>>
                {
                    PlayQuestMissionGroupPartsNodeAnimationAsObservable(),
                    PlayMissionGroupAnimation().Do(_ =>
                    {
                        // 各リザルトから戻ってきた際にポップアップを開けるようにしています。
                        _viewModel.Value.ShowPopup();
                    }),
                    PlayNextButtonSlideInAnimationAsObservable()
                }
            );

            // Concat is cold, so none of the intro animations start until this subscription is
            // made.
            animationPlayables.Subscribe(
                call => Debug.Log($"アニメ1中"),
                () => Debug.Log($"アニメ1終了")
            ).AddTo(this);

            // First() handles only one click and then completes, so the reward list is filled
            // once. The handler is attached right away, not after the slide-in finishes.
            _nextButton.OnClickAsObservable().First().Subscribe(_ =>
            {
                _viewModel.Value.OnNextButton();
                // NextPageAnimation only starts the migration coroutine, so NextPageSetUp runs in
                // the same frame while the animation is still playing.
                NextPageAnimation();
                NextPageSetUp();
            }).AddTo(this);
        }

        private IObservable<Unit> PlayMissionGroupAnimation()
        {
            // Both animations run at the same time. The combined observable emits once, after both
            // complete, and that emission triggers ShowPopup in StartAnimaion.
            return Observable.WhenAll(new List<IObservable<Unit>>
            {
                _missionGroupView.PlayRankAnimationAsObservable(),
                _missionGroupView.PlayAnimation()
            });
        }

        private void NextPageSetUp()
        {
            // Nodes are added in this order: characters, then equipment, then items, and the list
            // shows them in that order. An empty list adds nothing.
            var slideNodeList = _slideListResultItemNode.Instance.GetComponent<SlideListResultItemView>();

            foreach (var viewModel in _viewModel.Value.CharacterList)
            {
                slideNodeList.AddNode(viewModel);
            }

            foreach (var viewModel in _viewModel.Value.EquipmentList)
            {
                slideNodeList.AddNode(viewModel);
            }

            foreach (var viewModel in _viewModel.Value.ItemList)
            {
                slideNodeList.AddNode(viewModel);
            }

            // For example, when ShowNextEpisode is true only the next-story button is shown. When
            // it is false, the retry and quest-select buttons are shown instead.
            _nextStoryButton.gameObject.SetActive(_viewModel.Value.ShowNextEpisode);
            _retryButton.gameObject.SetActive(!_viewModel.Value.ShowNextEpisode);
            _questSelectionButton.gameObject.SetActive(!_viewModel.Value.ShowNextEpisode);
        }

        private void NextPageAnimation()
        {
            PlayNextPageTransitionAsObservable().Subscribe(call =>
                {
                    Debug.Log("アニメ2中");
                }, () =>
                {
                    Debug.Log("アニメ2終了");
                    // Buttons are wired only after the migration animation completes, so they
                    // cannot be clicked into action during it.
                    ButtonSetUp();
                }
            ).AddTo(this);
        }

        private void ButtonSetUp()
        {
            // A false transition state registers a fresh set of button handlers. The true branch
            // below disposes that set, so the buttons stay inert while a transition is running.
            _viewModel.Value.OnChangeTransitionState
                .Where(transitioning => !transitioning)
                .Subscribe(_ => RegisterButtonEvents(), Debug.LogException)
                .AddTo(this);

            _viewModel.Value.OnChangeTransitionState
                .Where(transitioning => transitioning)
                .Where(_ => _buttonSubscriptions != null)
                .Subscribe(_ => _buttonSubscriptions.Dispose(), Debug.LogException)
                .AddTo(this);
        }

        private void RegisterButtonEvents()
        {
            // A new composite is needed each time, because the previous one was disposed, and
            // UniRx disposes at once anything added to a disposed composite.
            _buttonSubscriptions = new CompositeDisposable();

            _nextStoryButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // ログ
                    Debug.Log($"次のストーリーへ");

                    // サポーターがフレンド無しかつNPCで無いか判定
                    if (_viewModel.Value.SupporterExistAndNotFriendAndNotNPC())
                    {
                        // フレンド申請可能かチェック
                        FriendApplicantComponent.GetInstance().GetApplicantList()
                            .AsUnitObservable()
                            .Subscribe(unit =>
                            {
                                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE1);
                                ShowConfirmFriendRequestPopup(BattleResultNextType.NextStory);
                            })
                            .AddTo(this);
                    }
                    else
                    {
                        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE3);
                        // The view model callback is handed to the fade coroutine rather than
                        // invoked directly.
                        StartCoroutine(_fade.StartFadeIn(_viewModel.Value.OnNextStoryButton));
                    }
                })
                .AddTo(_buttonSubscriptions);

            _retryButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // サポーターがフレンド無しかつNPCで無いか判定
                    if (_viewModel.Value.SupporterExistAndNotFriendAndNotNPC())
                    {
                        // フレンド申請可能かチェック
                        FriendApplicantComponent.GetInstance().GetApplicantList()
                            .AsUnitObservable()
                            .Subscribe(unit =>
                            {
                                ShowConfirmFriendRequestPopup(BattleResultNextType.Retry);
                            }).AddTo(this);
                    }
                    else
                    {
                        // Unlike the other two buttons, retry calls the view model directly with
                        // no fade.
                        _viewModel.Value.OnClickRetryButton();
                    }
                })
                .AddTo(_buttonSubscriptions);

            _questSelectionButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // サポーターがフレンド無しかつNPCでないか判定
                    if (_viewModel.Value.SupporterExistAndNotFriendAndNotNPC())
                    {
                        // フレンド申請可能かチェック
                        FriendApplicantComponent.GetInstance().GetApplicantList()
                            .AsUnitObservable()
                            .Subscribe(unit =>
                            {
                                ShowConfirmFriendRequestPopup(BattleResultNextType.QuestTop);
                            }).AddTo(this);
                    }
                    else
                    {
                        StartCoroutine(_fade.StartFadeIn(_viewModel.Value.OnClickQuestTop));
                    }
                })
                .AddTo(_buttonSubscriptions);
        }

        /// <summary>
        /// フレンド申請ポップアップを表示する
        /// </summary>
        private void ShowConfirmFriendRequestPopup(BattleResultNextType next)
        {
            // NPCか、申請中かを判別
            if (_viewModel.Value.Supporter.IsNPC() || _isProcessed)
            {
                // The choice between an NPC or an earlier prompt and the normal flow happens here,
                // and this path skips the prompt entirely.
                CallMethodByType(next);
                return;
            }

            // Set before any popup opens, so a second button press goes straight through.
            _isProcessed = true;
            if (!FriendApplicantComponent.GetInstance().CanApproval() || !FriendApplicantComponent.GetInstance().CanRequest())
            {
                // If CanRequest is true, the failed check must be CanApproval, so the cause is
                // LimitMyFriendCount. Otherwise the cause is LimitFriendRequestCount.
                var reason = FriendApplicantComponent.GetInstance().CanRequest() ? CantFriendRequestCause.LimitMyFriendCount : CantFriendRequestCause.LimitFriendRequestCount;
                ShowCantFriendRequestPopup(reason)
                    .Subscribe(_ => CallMethodByType(next))
                    .AddTo(this);
            }
            else
            {
                // ポップアップの遷移情報取得
                var transition = PopupController.Instance.GetCommonPopupTransition(CONFIRM_FRIEND_REQUEST_POPUP_ID);
                var gameUser = _viewModel.Value.Supporter.GameUser;
                var supportUser = new UserBasicInformationViewModel(
                    gameUser.ID.Value,
                    gameUser.Icon,
                    gameUser.Name,
                    gameUser.Rank, _viewModel.Value.Supporter.IsFriend
                );
                // When the popup creates its embedded prefab, this callback fills it with the
                // supporter's ID, icon, name, rank and friend flag.
                transition.Config.BindForOtherPrefab = (o) => { o.GetComponent<UserBasicInformationView>().Bind(supportUser); };

                // ポップアップを開く
                Observable.ReturnUnit()
                    .OpenAndCloseCommonPopup(CONFIRM_FRIEND_REQUEST_POPUP_ID)
                    .Subscribe(selectType =>
                    {
                        // 「はい」
                        if (selectType == SelectType.Button2)
                        {
                            // Button2 is the "yes" choice, and the view model handles both the
                            // request and the next step with no fade here. Any other choice fades
                            // and then continues through CallMethodByType.
                            _viewModel.Value.OnClickFriendRequestButton(next);
                        }
                        else
                        {
                            StartCoroutine(_fade.StartFadeIn(() => CallMethodByType(next)));
                        }
                    })
                    .AddTo(this);
            }
        }

        private void CallMethodByType(BattleResultNextType next)
        {
            // Enum values without a case do nothing.
            switch (next)
            {
                case BattleResultNextType.NextStory:
                    StartCoroutine(_fade.StartFadeIn(_viewModel.Value.OnNextStoryButton));
                    break;
                case BattleResultNextType.QuestTop:
                    StartCoroutine(_fade.StartFadeIn(_viewModel.Value.OnClickQuestTop));
                    break;
                case BattleResultNextType.Retry:
                    _viewModel.Value.OnClickRetryButton();
                    break;
            }
        }

        private IObservable<Unit> ShowCantFriendRequestPopup(CantFriendRequestCause reason)
        {
            // ポップアップの遷移情報取得
            var transition = PopupController.Instance.GetCommonPopupTransition(CANNOT_REQUEST_FRIEND_POPUP_ID);

            // The body text is written into the shared transition config before the popup opens.
            transition.Config.BodyText = string.Format(CANNOT_REQUEST_FRIEND_POPUP_BODY_TEXT, reason.ToDisplayName());

            // The loading indicator is ended so the popup can be seen. It restarts and the popup
            // close begins when a button is selected, and the returned observable emits at that
            // point.
            LoadingShortTransition.EndLoading();

            // ポップアップを開く
            return PopupController.Instance.ObservableCommonPopupSelectButton(CANNOT_REQUEST_FRIEND_POPUP_ID)
                .Do(_ =>
                {
                    LoadingShortTransition.StartLoading();
                    PopupController.Instance.CloseStartAsCoroutine();
                })
                .AsUnitObservable();
        }

        private IObservable<Unit> PlayQuestMissionGroupPartsNodeAnimationAsObservable()
        {
            // FromCoroutine is cold, so the animator state plays only on subscribe. The observable
            // completes when the PlayAsync coroutine ends.
            return Observable.FromCoroutine(_ => _resultQuestAnimator.PlayAsync(RESULT_QUEST_TRANSITION_STATE));
        }

        private IObservable<Unit> PlayNextPageTransitionAsObservable()
        {
            return Observable.FromCoroutine(_ => _resultQuestAnimator.PlayAsync(RESULT_QUEST_MIGRATION_STATE));
        }

        private IObservable<Unit> PlayNextButtonSlideInAnimationAsObservable()
        {
            return Observable.FromCoroutine(_ => _nextButtonAnimator.PlayAsync(NEXT_BUTTON_APPEAR_STATE));
        }

        /// <summary>
        /// 獲得アイテムリストが出ているときに流すジングル
        /// </summary>
        public void PlayStartJingle()
        {
            // Public, and not called within this class.
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvEResultUIIn);
        }

        /// <summary>
        /// ドロップアイテムリストが出ているときに流すジングル
        /// </summary>
        public void PlaydisplayDropItemJingle()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvEDropItem);
        }

        private void Start()
        {
            // The subscription ignores null and runs Initialize for the current view model and for
            // each later non-null one.
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }

        //サウンド再生
        private void PlaySound()
        {
            // If loading fails, only an error naming the resource ID is logged and no voice plays.
            BattleResourceLoader.LoadVoice(CharacterResourceID, true)
                .Subscribe(audioClip =>
                {
                    Debug.Log(audioClip);
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayVoice(audioClip);
                }, errorVoice =>
                {
                    Debug.LogError(CharacterResourceID + "のリザルトのボイス読み込みに失敗しました。");
                })
                .AddTo(this);
        }
    }
}
