/*
 * Drives the arena main page: nothing is drawn until a view model arrives through Bind. Start
 * subscribes to the stored model, skips nulls, and runs Initialize for each non-null value.
 * Initialize shows the footer and chat nodes, binds the category plate and point headers, and
 * wires the model's streams. Personal-data changes redraw the rank and win/loss texts, and the
 * start/end time streams switch between two countdown labels. A one-second timer asks the model to
 * refresh those times, while the invalid-battle flag and the promotion, demotion and reward
 * streams open popups through PopupController; handlers registered with AddTo(this) end when this
 * component is destroyed.
 */
using System;
using System.Collections.Generic;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces;
using UI.Scripts.Interfaces.Arena;
using UI.Scripts.Interfaces.SubTutorial;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Arena;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Random = UnityEngine.Random;
using UI.Scripts.PageTransitions.Popup.SubPage;
using Vexe.Runtime.Extensions;
using CommonPopup = UI.Scripts.Parts.CommonPopup;

namespace UI.Scripts.Page
{
    /// <summary>
    /// Unity adds ArenaMainRankinngView to the same GameObject when this component is added in the
    /// editor; nothing in this class calls into it.
    /// </summary>
    [RequireComponent (typeof(ArenaMainRankinngView))]
    public class ArenaMainView : MonoBehaviour
    {
        /// <summary>
        /// 勝率丸めテキストフォーマット.
        /// </summary>
        private const string WIN_RATE_TEXT_FORMAT = "<size=46>{0}.</size>{1:D2}%";

        /// <summary>
        /// アリーナ開始時間テキストフォーマット.
        /// </summary>
        private const string ARENA_START_TIME_TEXT_FORMAT = "<color=#ffffffff>開始まで</color>{0}";

        /// <summary>
        /// アリーナ終了時間テキストフォーマット.
        /// </summary>
        private const string ARENA_END_TIME_TEXT_FORMAT = "<color=#ffffffff>終了まで</color>{0}";

        /// <summary>
        /// BGM ID.
        /// </summary>
        private const int BGM_ID = 3;

        /// <summary>
        /// Its class ID is set and Initialize is called again on every personal-data change, so it
        /// always shows the latest class.
        /// </summary>
        [SerializeField, Tooltip("アリーナクラスアイコン＆クラス名画像のView")]
        private ArenaClassIconView _arenaClassIconView;

        /// <summary>
        /// The ArenaWinningStreakNumberView on this node's Instance is rebound each time the
        /// personal data changes, not only once at start.
        /// </summary>
        [SerializeField, Tooltip("アリーナ連勝数パーツNode")]
        private NodeFactory _arenaWinningStreakPartsNode;

        [SerializeField, Tooltip("初心者クラスグループNode")]
        private GameObject _beginnerClassGroupNode;

        [SerializeField, Tooltip("初心者クラスImage")]
        private Image _beginnerImage;

        /// <summary>
        /// Plays one of two fixed state names chosen by the beginner flag, so the controller must
        /// contain both states.
        /// </summary>
        [SerializeField, Tooltip("Arena My Data Information Base Animator")]
        private Animator _arenaMyDataInformationBaseAnimator;

        [SerializeField, Tooltip("ランキングポイントテキスト")]
        private Text _rankingPointText;

        [SerializeField, Tooltip("次ランクまでに必要なランキングポイントテキスト")]
        private Text _needRankingPointText;

        [SerializeField, Tooltip("総合ランクテキスト")]
        private Text _totalRankText;

        [SerializeField, Tooltip("総試合数テキスト")]
        private Text _totalGameCountText;

        [SerializeField, Tooltip("勝敗の勝利数テキスト")]
        private Text _winCountText;

        [SerializeField, Tooltip("勝敗の敗北数テキスト")]
        private Text _loseCountText;

        [SerializeField, Tooltip("勝率テキスト")]
        private Text _winRateText;

        /// <summary>
        /// Shares its screen slot with the end-time text; whichever time stream emitted last
        /// decides which of the two is active.
        /// </summary>
        [SerializeField, Tooltip("アリーナ開始時間テキスト")]
        private Text _arenaStartingUpToTimeText;

        [SerializeField, Tooltip("アリーナ終了時間テキスト")]
        private Text _arenaEndUpToTimeText;

        [SerializeField, Tooltip("ポイントヘッダーBNode")]
        private NodeFactory _havePointHeaderBPartNode;

        [SerializeField, Tooltip("ポイントヘッダーアリーナ戦貨Node")]
        private NodeFactory _havePointHeaderArenaCoinPartNode;

        [SerializeField, Tooltip("チャットボタンNode")]
        private NodeFactory _chatButtonNode;

        [SerializeField, Tooltip("フッターANode")]
        private NodeFactory _footerAPartNode;

        [SerializeField, Tooltip("Category plate")]
        private NodeFactory _categoryPlateNode;

        /// <summary>
        /// Holds the bound model and is null until Bind runs. A UniRx ReactiveProperty replays its
        /// current value to new subscribers, so Start still initializes when Bind ran first.
        /// </summary>
        private readonly ReactiveProperty<IArenaMainViewModel> _viewModel = new ReactiveProperty<IArenaMainViewModel>();

        private const string BEGINNER_CLASS_ANIMATION_NAME = "ArenaMyDataInformationBase_BeginnerClass";
        private const string NON_BEGINNER_CLASS_ANIMATION_NAME = "ArenaMyDataInformationBase_NonBeginnerClass";
        private const int BEGINNER_IMAGE_RESOURCE_ID = 1;
        /// <summary>
        /// Seconds between the timer ticks that ask the view model to refresh the arena times.
        /// </summary>
        private const int REAL_TIME_UPDATE_INTERVAL = 1;
        private const int INVALID_BATTLE_POPUP = 142;

        /// <summary>
        /// Popup IDs passed to PopupController; the demoting ID is used both to fetch the
        /// transition and to listen for button selection.
        /// </summary>
        private const int POPUP_ID_DEMOTING = 144;
        private const int POPUP_ID_PROMOTING = 143;

        /// <summary>
        /// The class name is inserted in yellow; both texts go into the popup body.
        /// </summary>
        private const string PROMOTE_TEXT_FORMAT = @"<color=yellow>{0}</color>に昇格しました！";
        private const string DEMOTE_TEXT_FORMAT = @"<color=yellow>{0}</color>に降格しました・・・";

        /// <summary>
        /// Same value and suffix for both texts; only the size of the RP suffix differs, 32 here
        /// against 20 below.
        /// </summary>
        private const string RP_FORMAT = "{0}<size=32>RP</size>";
        private const string NEED_RP_FORMAT = "{0}<size=20>RP</size>";

        public ArenaMainView()
        {
        }

        /// <summary>
        /// Only stores the model; the subscription made in Start runs Initialize. Any later
        /// non-null model runs Initialize again, and subscriptions from the earlier model stay
        /// until this component is destroyed.
        /// </summary>
        public void Bind(IArenaMainViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// Called once per bound model. It first activates the static parts, then wires the data
        /// streams; the invalid-battle check reads a plain bool, so it is evaluated only at this
        /// moment.
        /// </summary>
        private void Initialize(IArenaMainViewModel arenaMainViewModel)
        {
            // フッターを表示.
            _footerAPartNode.Instance.SetActive(true);
            // The same model is also passed cast with as, which yields null when it does not
            // implement ISubTutorialInvokerViewModel.
            CategoryPlateView categoryPlateView = _categoryPlateNode.Instance.GetComponent<CategoryPlateView>();
            categoryPlateView.Bind(arenaMainViewModel);
            categoryPlateView.BindInformationButton(arenaMainViewModel as ISubTutorialInvokerViewModel);

            // Pointパーツの初期化.
            _havePointHeaderBPartNode.Instance.GetComponent<HavePointHeaderBPView>()
                .Bind(arenaMainViewModel.HavePointHeaderBPViewModel);
            _havePointHeaderArenaCoinPartNode.Instance.GetComponent<HavePointHeaderArenaCoinView>()
                .Bind(arenaMainViewModel.HavePointHeaderArenaCoinViewModel);

            // おしゃべりボタン表示
    		_chatButtonNode.Instance.SetActive(true);

            // Redraws come only from OnModelChanged; nothing draws the personal data directly
            // here.
            ObserverArenaPersonalData(arenaMainViewModel.ArenaParsonalDataViewModel);
            ObserverArenaStartOrEndTime(arenaMainViewModel);
            // Reads the flag once; a later change to ShouldShowInvalidBattlePopup does not open
            // the popup.
            ShowingInvalidBattlePopup(arenaMainViewModel.ShouldShowInvalidBattlePopup);
            // Each emission is a batch of rewards that the overload below turns into a chain of
            // popups.
            arenaMainViewModel.ArenaRewardObtainViewModelAsObservable.Subscribe(ShowClaimedRewardPopup).AddTo(this);

            // Either stream may be null, and the promotion or demotion popup is then never wired
            // for this model.
            if (arenaMainViewModel.OnPromotedAsObservable != null)
            {
                arenaMainViewModel.OnPromotedAsObservable
                    .Subscribe(ShowPromotingPopup).AddTo(this);
            }

            if (arenaMainViewModel.OnDemotingAsObservable != null)
            {
                arenaMainViewModel.OnDemotingAsObservable
                    .Subscribe(ShowDemotingPopup).AddTo(this);
            }
        }

        /// <summary>
        /// When the flag is true, the common popup with the invalid-battle ID is requested; any
        /// button selection it reports starts the close coroutine.
        /// </summary>
        private void ShowingInvalidBattlePopup(bool shouldShowPopup)
        {
            if (shouldShowPopup)
            {
                PopupController.Instance.ObservableCommonPopupSelectButton(INVALID_BATTLE_POPUP)
                       .Subscribe(_ =>
                       {
                           PopupController.Instance.CloseStartAsCoroutine();
                       })
                       .AddTo(this);
            }
        }

        /// <summary>
        /// Sets the body text and the class on the configured prefab before opening. After the open
        /// coroutine completes, it sets the class again on the live popup and closes on either the
        /// Close or the Button3 selection.
        /// </summary>
        private void ShowPromotingPopup(IEndMatchResultViewModel endMatchResultViewModel)
        {
            CommonPopupTransition popupTransition = PopupController.Instance.GetCommonPopupTransition(POPUP_ID_PROMOTING);
            popupTransition.Config.BodyText = string.Format(PROMOTE_TEXT_FORMAT, endMatchResultViewModel.RankingAfter.ClassName.Value);
            popupTransition.Config.OtherPrefab.GetComponent<ClassUpPopupView>().SetArenaClassID(endMatchResultViewModel.RankingAfter.ClassID.Value);

            // With the second argument false, the stream emits once, when the opening coroutine
            // has finished, so the instance lookup below runs after the popup exists.
            Observable.ToObservable(
                PopupController.Instance.OpenPopup(popupTransition),
                false
            ).Subscribe(_ =>
            {
                CommonPopup.CommonPopup callbackPopup = popupTransition.GetPopupInstance<CommonPopup.CommonPopup>();
                // Sets the class ID on the ClassUpPopupView found under the opened popup instance
                // as well, not only on the prefab configured earlier.
                callbackPopup.GetComponentInChildren<ClassUpPopupView>().SetArenaClassID(endMatchResultViewModel.RankingAfter.ClassID.Value);
                callbackPopup.OnSelectButtonObservable(CommonPopup.SelectType.Close).Subscribe(x =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                });
                callbackPopup.OnSelectButtonObservable(CommonPopup.SelectType.Button3).Subscribe(x =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                });
            });
        }

        /// <summary>
        /// Unlike promotion, the class icon is applied through the BindForOtherPrefab callback,
        /// which receives the object to configure, and any button selection closes through the
        /// Close coroutine.
        /// </summary>
        private void ShowDemotingPopup(IEndMatchResultViewModel endMatchResultViewModel)
        {
            CommonPopupTransition popupTransition = PopupController.Instance.GetCommonPopupTransition(POPUP_ID_DEMOTING);
            popupTransition.Config.BodyText = string.Format(DEMOTE_TEXT_FORMAT, endMatchResultViewModel.RankingAfter.ClassName.Value);
            popupTransition.Config.BindForOtherPrefab = o =>
            {
                o.GetComponent<ArenaClassIconView>().SetArenaClassID(endMatchResultViewModel.RankingAfter.ClassID.Value);
            };

            PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_ID_DEMOTING)
                .Subscribe(selectType =>
                {
                    Observable.FromCoroutine(PopupController.Instance.Close)
                        .Subscribe().AddTo(this);
                })
                .AddTo(this);
        }

        /// <summary>
        /// A null batch shows nothing. An empty batch builds an empty queue, and the overload below
        /// returns at once.
        /// </summary>
        private void ShowClaimedRewardPopup(IEnumerable<IArenaRewardObtainViewModel> claimedRewards)
        {
            // 獲得した報酬がない場合は報酬獲得ポップアップの表示をしない
            if (claimedRewards == null)
            {
                return;
            }

            // 獲得した報酬リストの作成
            var queuePopups = new Queue<IArenaRewardObtainViewModel>();
            // Copies the rewards in enumeration order, so the popups appear in the same order as
            // the view model lists them.
            claimedRewards.Foreach(
                (reward) =>
                {
                    queuePopups.Enqueue(reward);
                }
            );

            //処理開始
            ShowClaimedRewardPopup(queuePopups);
        }

        /// <summary>
        /// Shows one popup per call and recurses. It dequeues a reward and listens for accept or
        /// close, and when either fires, it waits for Close to finish before showing the next one.
        /// Example: three rewards give three popups in turn, and the fourth call finds the queue
        /// empty and stops.
        /// </summary>
        private void ShowClaimedRewardPopup(Queue<IArenaRewardObtainViewModel> queuePopups)
        {
            // ポップアップを表示し終わったので処理を抜ける
            if (queuePopups.Count <= 0)
            {
                return;
            }

            // 獲得した報酬のポップアップを表示
            var viewModel = queuePopups.Dequeue();
            Observable.Merge(viewModel.OnClickAcceptAsObservable, viewModel.OnClickCloseAsObservable)
                .Subscribe(_ =>
                {
                    // 次の報酬のポップアップを表示
                    Observable.FromCoroutine(PopupController.Instance.Close)
                        .Subscribe(unit =>
                        {
                            ShowClaimedRewardPopup(queuePopups);
                        })
                        .AddTo(this);
                })
                .AddTo(this);

            // The transition is taken from PopupController but started through
            // TransitionController after being bound to this reward.
            ArenaRewardGetTransition transition = PopupController.Instance.GetTransition<ArenaRewardGetTransition>();
            transition.Bind(viewModel);

            TransitionController.Instance.Transition(transition);
        }

        /// <summary>
        /// アリーナ情報設定.
        /// </summary>
        /// <param name="parsonalDataViewModel">プレイヤーの個人情報を持ったViewModel.</param>
        private void SetArenaInformation(IArenaParsonalDataViewModel parsonalDataViewModel)
        {
            // アイコンとアリーナランク初期化
            _arenaClassIconView.SetArenaClassID(parsonalDataViewModel.ArenaClassIconViewModel.ArenaClassID);
            // Initialize runs after the class ID is set so the icon is built for the current
            // class.
            _arenaClassIconView.Initialize();

            // 連勝数パーツの初期化.
            _arenaWinningStreakPartsNode.Instance.GetComponent<ArenaWinningStreakNumberView>()
                .Bind(parsonalDataViewModel.ArenaWinningStreakNumberViewModel);

            // プレイヤー個人情報の値設定.
            _rankingPointText.text = string.Format(RP_FORMAT, parsonalDataViewModel.RankingPoint);
            _rankingPointText.gameObject.SetActive(true);

            // Formats the points still needed for the next class the same way as the current
            // points, with a smaller suffix.
            _needRankingPointText.text = string.Format(NEED_RP_FORMAT, parsonalDataViewModel.NeedRPForNextArenaClass);
            _needRankingPointText.gameObject.SetActive(true);

            _totalRankText.text = parsonalDataViewModel.TotalRank.ToString();
            _totalRankText.gameObject.SetActive(true);

            _totalGameCountText.text = parsonalDataViewModel.TotalGameCount.ToString();
            _totalGameCountText.gameObject.SetActive(true);

            _winCountText.text = parsonalDataViewModel.TotalWinGameCount.ToString();
            _winCountText.gameObject.SetActive(true);

            _loseCountText.text = parsonalDataViewModel.TotalLoseGameCount.ToString();
            _loseCountText.gameObject.SetActive(true);

            // A game count of zero gives 0 and avoids dividing by zero. Otherwise, for 7 wins in 9
            // games, 7/9 times 100 is about 77.78; the floor gives 77 and the fraction times 100
            // floors to 77, so the text reads 77.77%.
            var winRate = parsonalDataViewModel.TotalGameCount == 0
                          ? 0
                          : CalucurateWinRate(parsonalDataViewModel.TotalGameCount,
                                              parsonalDataViewModel.TotalWinGameCount) * 100;
            // The integer part goes in the larger-size tag with the dot. The fractional part is an
            // int, so D2 pads it: 50.05 shows as 50.05, and zero games show as 0.00.
            _winRateText.text = string.Format(WIN_RATE_TEXT_FORMAT,
                                              Mathf.Floor(winRate), Mathf.FloorToInt((winRate % 1) * 100));
            _winRateText.gameObject.SetActive(true);

            // Both handlers receive every beginner-flag value; this method runs on each data
            // change, so each change adds another pair of subscriptions.
            parsonalDataViewModel.IsBeginnerClassAsObservable.Subscribe(PlayBeginnerGroupNodeAnimation).AddTo(this);
            parsonalDataViewModel.IsBeginnerClassAsObservable.Subscribe(LoadBeginnerImage).AddTo(this);
        }

        /// <summary>
        /// 初心者グループ表示アニメーション.
        /// </summary>
        /// <param name="isBeginnerClass">初心者か？.</param>
        private void PlayBeginnerGroupNodeAnimation(bool isBeginnerClass)
        {
            // Picks the state name from the flag; both names must exist in the animator
            // controller.
            var animationName = (isBeginnerClass)
                                 ? BEGINNER_CLASS_ANIMATION_NAME
                                 : NON_BEGINNER_CLASS_ANIMATION_NAME;
            _arenaMyDataInformationBaseAnimator.Play(animationName);
        }

        /// <summary>
        /// 初心者イメージ読み込み.
        /// </summary>
        /// <param name="isBeginnerClass">初心者か？.</param>
        private void LoadBeginnerImage(bool isBeginnerClass)
        {
            // 初心者ではない場合、処理を抜ける.
            if (!isBeginnerClass)
            {
                // For non-beginners this returns without touching the image; the image is only
                // ever activated here, never hidden.
                return;
            }

            // Loads resource 1 asynchronously; the image is shown only once the sprite has
            // arrived.
            CommonIconLoader.LoadBeginnerIconImage(BEGINNER_IMAGE_RESOURCE_ID)
                            .Subscribe(sprite =>
                                       {
                                           _beginnerImage.sprite = sprite;
                                           _beginnerImage.gameObject.SetActive(true);
                                       }).AddTo(this);
        }

        /// <summary>
        /// アリーナ個人情報の検知.
        /// </summary>
        /// <param name="parsonalDataViewModel">プレイヤーの個人情報.</param>
        private void ObserverArenaPersonalData(IArenaParsonalDataViewModel parsonalDataViewModel)
        {
            // Each change notification redraws all personal fields through SetArenaInformation,
            // whatever part of the data changed.
            parsonalDataViewModel.OnModelChanged()
                                 .Subscribe(_ => { SetArenaInformation(parsonalDataViewModel); })
                                 .AddTo(this);
        }

        /// <summary>
        /// アリーナ情報の開始/終了時間の受信.
        /// </summary>
        /// <param name="arenaMainViewModel">アリーナメインのページViewModel.</param>
        private void ObserverArenaStartOrEndTime(IArenaMainViewModel arenaMainViewModel)
        {
            // A start-time value means the arena has not begun, so the end label is hidden before
            // the start label is shown.
            arenaMainViewModel.ArenaStartTimeAsObservable
                              .Subscribe(timeSpan =>
                                         {
                                             _arenaEndUpToTimeText.gameObject.SetActive(false);
                                             _arenaStartingUpToTimeText.gameObject.SetActive(true);
                                             _arenaStartingUpToTimeText.text = string.Format(
                                                 ARENA_START_TIME_TEXT_FORMAT, timeSpan.ToArenaTimeFormat());
                                         }).AddTo(this);

            // The mirror case: an end-time value hides the start label and shows time left until
            // the end.
            arenaMainViewModel.ArenaEndTimeAsObservable
                              .Subscribe(timeSpan =>
                                         {
                                             _arenaStartingUpToTimeText.gameObject.SetActive(false);
                                             _arenaEndUpToTimeText.gameObject.SetActive(true);
                                             _arenaEndUpToTimeText.text = string.Format(
                                                 ARENA_END_TIME_TEXT_FORMAT, timeSpan.ToArenaTimeFormat());
                                         }).AddTo(this);

            // Fires one second after subscribing and then again every second. Each tick calls
            // UpdateArenaTime, and the labels change only when the two time streams above emit.
            Observable.Timer(TimeSpan.FromSeconds(REAL_TIME_UPDATE_INTERVAL))
                      .Repeat()
                      .Subscribe(_ => { arenaMainViewModel.UpdateArenaTime(); })
                      .AddTo(this);

            // When the arena begins, the page moves to ArenaMainTransition with isStack set to
            // true.
            arenaMainViewModel.OnBeginArenaAsObservable.Subscribe(_ =>
            {
                PageRouter.Instance.DoTransition<ArenaMainTransition>(isStack: true);
            }).AddTo(this);
        }

        /// <summary>
        /// 勝率計算.
        /// </summary>
        /// <param name="totalGameCount">総試合数.</param>
        /// <param name="winGaneCount">勝利数.</param>
        /// <returns>勝率.</returns>
        private float CalucurateWinRate(int totalGameCount, int winGaneCount)
        {
            // Callers must pass a nonzero total; SetArenaInformation checks for zero first. The
            // cast comes before the division, because integer 7/9 would give 0.
            return (float) winGaneCount / totalGameCount;
        }

        /// <summary>
        /// The view-model subscription and the BGM both start here. The music plays once, whether
        /// or not a model has been bound yet.
        /// </summary>
        private void Start()
        {
            _viewModel.Where(x => x != null)
                      .Subscribe(Initialize);
            SoundPlayer.Instance.PlayBgm(BGM_ID, this);
        }

        /// <summary>
        /// The Conditional attribute keeps calls to this method only in builds that define
        /// UI_DEBUG.
        /// </summary>
        [System.Diagnostics.Conditional("UI_DEBUG")]
        private void InitializeArenaMainPageDebug()
        {
        }
    }
}
