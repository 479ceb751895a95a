/*
 * Shows the player's arena record, BP and PVP points on the arena party-select screen, and turns
 * the view model's popup events into sounds, popups and page transitions. Bind only stores the
 * view model in a reactive property. Start subscribes to that property, so the first non-null view
 * model runs Initialize whether Bind is called before or after Start. Initialize loads the
 * background and icons, wires the battle button, and subscribes the text setters once personal
 * data or BP first arrives. Every subscription is tied to this component's lifetime with AddTo.
 */
using System;
using DG.Tweening;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Arena;
using UI.Scripts.Parts;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Equipment;
using UI.Scripts.PageTransitions.Unit;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    /// <summary>
    /// Fills the labels from the view model's streams and forwards the battle click back to the
    /// view model; it holds no game state of its own beyond the bound view model and the latest
    /// beginner-class subscription.
    /// </summary>
    public class PartySelectArenaMyDataView : MonoBehaviour
    {
        [SerializeField, Tooltip("背景画像")]
        private Image _partySelectArenaBackgroundImage;
        [SerializeField, Tooltip("アリーナクラスアイコンView")]
        private ArenaClassIconView _arenaClassIconView;
        
        [SerializeField, Tooltip("初心者クラスグループNode")]
        private GameObject _beginnerClassGroupNode;
        [SerializeField, Tooltip("Arena My Data Information Base Animator")]
        private Animator _arenaMyDataInformationBaseAnimator;
        
        /// <summary>
        /// Its Instance must carry an ArenaWinningStreakNumberView component, because
        /// SetArenaInformation looks it up there and binds the streak view model to it.
        /// </summary>
        [SerializeField, Tooltip("アリーナ連勝数パーツNode")]
        private NodeFactory _arenaWinningStreakPartsNode;
        
        /// <summary>
        /// Both icon objects must have an Image component; each is activated only after its sprite
        /// has loaded.
        /// </summary>
        [SerializeField, Tooltip("BPアイコン")]
        private GameObject _bpIcon;
        [SerializeField, Tooltip("PPアイコン")]
        private GameObject _pvpPointIcon;
        [SerializeField, Tooltip("Current BP")]
        private Text _currentBPText;
        [SerializeField, Tooltip("PVP Point Text")]
        private Text _pvpPointText;
        /// <summary>
        /// Shown only while current BP is below max BP; SetBPInformation toggles it on every BP
        /// update.
        /// </summary>
        [SerializeField, Tooltip("BP回復時間の親ノード")]
        private GameObject _timeRecoveryNode;
        [SerializeField, Tooltip("Time recovery")]
        private Text _timeRecoveryText;
        
        [SerializeField, Tooltip("ランキングポイントテキスト")]
        private Text _rankingPointText;
        [SerializeField, Tooltip("次ランクまでに必要なランキングポイントテキスト")]
        private Text _needRankingPointText;
        [SerializeField, Tooltip("総合ランクテキスト")]
        private Text _totalRankText;
        
        [SerializeField, Tooltip("総試合数テキスト")]
        private Text _totalGameCountText;
        [SerializeField, Tooltip("Win count text")]
        private Text _winCountText;
        [SerializeField, Tooltip("Lose count text")]
        private Text _loseCountText;
        
        [SerializeField, Tooltip("勝率テキスト")]
        private Text _winRateText;
        
        [SerializeField, Tooltip("Battle button")]
        private Button _battleButton;

        /// <summary>
        /// Animator state names played on the information base when the beginner-class flag
        /// arrives; they must match states in that Animator.
        /// </summary>
        private const string BEGINNER_CLASS_ANIMATION_NAME = "PartySelectArenaMyDataGroupNode_BeginnerClass";
        private const string NON_BEGINNER_CLASS_ANIMATION_NAME = "PartySelectArenaMyDataGroupNode_NonBeginnerClass";
        /// <summary>
        /// Common popup IDs passed to PopupController when the matching view model event fires.
        /// </summary>
        private const int MAX_CHARACTER_HOLDING_FRAME_POPUP_ID = 145;
        private const int MAX_EQUIPMENT_HOLDING_FRAME_POPUP_ID = 146;
        private const int STILL_NOT_ORGANIZE_LEADER_POPUP_ID = 27;
        private const string BP_TEXT_FORMAT = "{0}";
        /// <summary>
        /// D2 pads each part to two digits, so 125 seconds gives 2 minutes and 5 seconds, shown
        /// bold as "02：05".
        /// </summary>
        private const string RECOVERY_TIME_FORMAT = "<b>{0:D2}：{1:D2}</b>";
        /// <summary>
        /// Takes a percentage already multiplied by 100; a rate of 0.35 prints as "35.00%".
        /// </summary>
        private const string WIN_RATE_TEXT_FORMAT = "{0:F2}%";
        /// <summary>
        /// Rich-text size tags draw the RP suffix smaller than the number, at a different size for
        /// each of the two labels.
        /// </summary>
        private const string RANKING_POINT_TEXT_FORMAT = "{0}<size=32>RP</size>";
        private const string NEED_RANKING_POINT_TEXT_FORMAT = "{0}<size=20>RP</size>";
        
        /// <summary>
        /// Null is filtered out in Start, so binding null does not run Initialize.
        /// </summary>
        private readonly ReactiveProperty<IPartySelectArenaMyDataViewModel> _viewModel = new ReactiveProperty<IPartySelectArenaMyDataViewModel>();
        /// <summary>
        /// Holds only the newest IsBeginnerClassAsObservable subscription; assigning a new one
        /// disposes the old one.
        /// </summary>
        private readonly SerialDisposable _beginnerClassDisposable = new SerialDisposable();

        /// <summary>
        /// Safe to call before Start, because the reactive property keeps the value until Start
        /// subscribes.
        /// </summary>
        public void Bind(IPartySelectArenaMyDataViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// Runs from the Start subscription for each non-null bound view model, and each run adds a
        /// new set of subscriptions.
        /// </summary>
        private void Initialize(IPartySelectArenaMyDataViewModel viewModel)
        {
            ArenaPartySelectBackgroundImageLoader
                .LoadImage()
                .SubscribeToImage(_partySelectArenaBackgroundImage)
                .AddTo(this);
            viewModel
                .OnUpdateRecoveryTimeAsObservale
                .Subscribe(SetBPRecoveryTime)
                .AddTo(this);
            
            // Only the first emission of either the personal data or the BP stream runs this
            // handler, which adds three subscriptions. They are disposed only when this
            // component is destroyed.
            Observable
                .Merge(
                    viewModel
                        .ArenaParsonalDataViewModelAsObservable
                        .AsUnitObservable(),
                    viewModel
                        .BpModelAsObservable
                        .AsUnitObservable())
                .First()
                .Subscribe(_ =>
                {
                    viewModel
                        .ArenaParsonalDataViewModelAsObservable
                        .Subscribe(SetArenaInformation)
                        .AddTo(this);
                    viewModel
                        .BpModelAsObservable
                        .Subscribe(SetBPInformation)
                        .AddTo(this);
                    viewModel
                        .PvpPointAsObservable
                        .Subscribe(SetPVPPoint)
                        .AddTo(this);
                })
                .AddTo(this);
            
            // The PVP-point icon below is loaded by a fixed currency item key, while the BP icon
            // has its own loader.
            CommonIconLoader.LoadUserInfoBPIconImage()
                .Subscribe(sprite =>
                {
                    _bpIcon.GetComponent<Image>().sprite = sprite;
                    _bpIcon.SetActive(true);
                })
                .AddTo(this);
            
            CommonIconLoader.LoadHeaderCurrencyIconImage("Itm0026")
                .Subscribe(sprite =>
                {
                    _pvpPointIcon.GetComponent<Image>().sprite = sprite;
                    _pvpPointIcon.SetActive(true);
                })
                .AddTo(this);
            
            // Clicks only notify the view model; what follows, including the BP shop or a popup,
            // comes back through the view model's observables.
            _battleButton
                .OnClickAsObservable(30)
                .Subscribe(_ => viewModel.OnClickBattleButton())
                .AddTo(this);
            
            // Must run last and only after _viewModel.Value is set, since the popup subscriptions
            // read the view model from the property rather than from the parameter.
            InitializeSubscribeForPopups();
        }

        /// <summary>
        /// Each of the four view model events plays the common sound effect and then either sets up
        /// a popup's button handling or transitions to the BP shortage popup.
        /// </summary>
        private void InitializeSubscribeForPopups()
        {
            // Every event adds another button subscription to the popup stream, tied to this
            // component rather than to the popup.
            _viewModel.Value.OnMaxUnitHoldingAsObservale
                .Subscribe(_ =>
                {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                    SetShowMaxCharacterFramePopupButton();
                })
                .AddTo(this);
            
            _viewModel.Value.OnMaxEquipmentHoldingAsObservale
                .Subscribe(_ =>
                {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                    SetShowMaxEquipmentFramePopupButton();
                })
                .AddTo(this);

            _viewModel.Value.OnStillNotOrganizeLeaderAsObservale
                .Subscribe(_ =>
                {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                    SetShowLeaderNotOrganizePopupButton();
                })
                .AddTo(this);

            _viewModel.Value.OnShowBPShopAsObservale
                .Subscribe(_ =>
                {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                    // The BP shop event opens the BP shortage popup directly and does not go
                    // through a popup ID.
                    SingletonMonoBehaviour<TransitionController>.Instance
                        .Transition(PopupController.Instance.GetTransition<BPShortageTransition>());
                })
                .AddTo(this);
        }
        
        /// <summary>
        /// Any button choice just closes the popup, since this popup offers no page to move to.
        /// </summary>
        private void SetShowLeaderNotOrganizePopupButton()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            SubscribePopUpSelectButton(STILL_NOT_ORGANIZE_LEADER_POPUP_ID)
                .Subscribe(selectType => { StartCoroutine(PopupController.Instance.Close()); })
                .AddTo(this);
        }
        
        /// <summary>
        /// Closes the popup first, then Button1 goes to unit sale and Button2 to character
        /// enhancement; any other select type only closes.
        /// </summary>
        private void SetShowMaxCharacterFramePopupButton()
        {
            SubscribePopUpSelectButton(MAX_CHARACTER_HOLDING_FRAME_POPUP_ID)
                .Subscribe(selectType =>
                {
                    StartCoroutine(PopupController.Instance.Close());
                    // Only Button1 and Button2 lead to a transition; any other select type leaves
                    // the popup closed with no navigation.
                    switch (selectType)
                    {
                        case SelectType.Button1:
                            OnClickCharacterSaleButton();
                            break;
                        case SelectType.Button2:
                            OnClickCharacterEnhancementButton();
                            break;
                    }
                })
                .AddTo(this);
        }

        /// <summary>
        /// Same pattern as the character popup, with Button1 leading to equipment sale and Button2
        /// to equipment enhancement.
        /// </summary>
        private void SetShowMaxEquipmentFramePopupButton()
        {
            SubscribePopUpSelectButton(MAX_EQUIPMENT_HOLDING_FRAME_POPUP_ID)
                .Subscribe(selectType =>
                {
                    StartCoroutine(PopupController.Instance.Close());
                    switch (selectType)
                    {
                        case SelectType.Button1:
                            OnClickEquipmentSaleButton();
                            break;
                        case SelectType.Button2:
                            OnClickEquipmentEnhancementButton();
                            break;
                    }
                })
                .AddTo(this);
        }

        /// <summary>
        /// Public, so the four transition methods can also be wired from the scene as well as from
        /// the popup handlers.
        /// </summary>
        public void OnClickCharacterSaleButton()
        {
            SingletonMonoBehaviour<PageRouter>.Instance
                .DoTransition<UnitSaleTransition>(false);
        }

        public void OnClickCharacterEnhancementButton()
        {
            SingletonMonoBehaviour<PageRouter>.Instance
                .DoTransition<CharacterEnhanceTransition>(false);
        }

        public void OnClickEquipmentSaleButton()
        {
            SingletonMonoBehaviour<PageRouter>.Instance
                .DoTransition<EquipSaleTransition>(false);
        }

        public void OnClickEquipmentEnhancementButton()
        {
            SingletonMonoBehaviour<PageRouter>.Instance
                .DoTransition<EquipmentEnhanceTransition>(false);
        }

        /// <summary>
        /// Returns the stream of buttons chosen on the common popup with the given ID; callers
        /// subscribe to it and close the popup themselves.
        /// </summary>
        private UniRx.IObservable<SelectType> SubscribePopUpSelectButton(int popupID)
        {
            return PopupController.Instance.ObservableCommonPopupSelectButton(popupID);
        }

        /// <summary>
        /// Rewrites every record label on each personal-data emission and rebinds the streak view
        /// to the new streak view model.
        /// </summary>
        private void SetArenaInformation(IArenaParsonalDataViewModel parsonalDataViewModel)
        {
            _arenaClassIconView.SetArenaClassID(parsonalDataViewModel.ArenaClassIconViewModel.ArenaClassID);
            
            // Instance is read on every update, so the streak view is rebound each time rather
            // than only once.
            _arenaWinningStreakPartsNode
                .Instance
                .GetComponent<ArenaWinningStreakNumberView>()
                .Bind(parsonalDataViewModel.ArenaWinningStreakNumberViewModel);
            
            _rankingPointText.text = string.Format(RANKING_POINT_TEXT_FORMAT, parsonalDataViewModel.RankingPoint);
            _needRankingPointText.text = string.Format(NEED_RANKING_POINT_TEXT_FORMAT, parsonalDataViewModel.NeedRPForNextArenaClass);
            _totalRankText.text = parsonalDataViewModel.TotalRank.ToString();
            
            _totalGameCountText.text = parsonalDataViewModel.TotalGameCount.ToString();
            _winCountText.text = parsonalDataViewModel.TotalWinGameCount.ToString();
            _loseCountText.text = parsonalDataViewModel.TotalLoseGameCount.ToString();

            // The zero-games check avoids dividing by zero; for example, 7 wins in 20 games gives
            // 0.35, printed as "35.00%".
            var winRate = parsonalDataViewModel.TotalGameCount == 0 ? 0f :
                CalucurateWinRate(parsonalDataViewModel.TotalGameCount, parsonalDataViewModel.TotalWinGameCount);
            _winRateText.text = string.Format(WIN_RATE_TEXT_FORMAT, winRate * 100);
            
            // Setting arena information replaces the previous subscription, so only the latest
            // one plays the animation.
            _beginnerClassDisposable.Disposable = parsonalDataViewModel.IsBeginnerClassAsObservable
                .Subscribe(PlayBeginnerGroupNodeAnimation);
        }

        /// <summary>
        /// The recovery label is updated here as well as by the recovery-time stream, so a BP
        /// update also refreshes the timer text.
        /// </summary>
        private void SetBPInformation(Program.Scripts.Domains.GameUser.BPModel bpModel)
        {
            _currentBPText.text = string.Format(BP_TEXT_FORMAT, bpModel.BP);
            SetBPRecoveryTime((int) bpModel.RecoverySeconds);
            // At full BP the timer is hidden, but its text is still written above.
            _timeRecoveryNode.gameObject.SetActive(bpModel.BP < bpModel.MaxBP);
        }

        /// <summary>
        /// Shows only the TimeSpan minute and second parts, so hours are dropped: 3725 seconds (1h
        /// 2m 5s) shows as "02：05".
        /// </summary>
        private void SetBPRecoveryTime(int recoveryTime)
        {
            var recoveryTimeSpan = TimeSpan.FromSeconds(recoveryTime);
            _timeRecoveryText.text = string.Format(RECOVERY_TIME_FORMAT, recoveryTimeSpan.Minutes,
                recoveryTimeSpan.Seconds);
        }

        private void SetPVPPoint(int pvpPoint)
        {
            _pvpPointText.text = pvpPoint.ToString();
        }

        /// <summary>
        /// Plays the state from its start each time the flag arrives, even if that state is already
        /// showing.
        /// </summary>
        private void PlayBeginnerGroupNodeAnimation(bool isBeginnerClass)
        {
            var animationName = isBeginnerClass ? BEGINNER_CLASS_ANIMATION_NAME : NON_BEGINNER_CLASS_ANIMATION_NAME;
            _arenaMyDataInformationBaseAnimator.Play(animationName);
        }

        /// <summary>
        /// Callers must pass a nonzero total; SetArenaInformation checks for zero first. The result
        /// is a fraction from 0 to 1 when wins do not exceed total games.
        /// </summary>
        private float CalucurateWinRate(int totalGameCount, int winGaneCount)
        {
            return ((float)winGaneCount) / totalGameCount;
        }

        /// <summary>
        /// Ties the beginner-class subscription holder to this component, then runs Initialize for
        /// the current and any later non-null view model.
        /// </summary>
        private void Start()
        {
            // Disposes whichever beginner-class subscription is current when this component is
            // destroyed.
            _beginnerClassDisposable.AddTo(this);
            // Subscribing to the ReactiveProperty delivers its current value at once, so a view
            // model bound before Start is initialized here.
            this._viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
