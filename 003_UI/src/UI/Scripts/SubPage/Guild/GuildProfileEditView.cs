/*
 * Drives the popup for editing a guild's profile: the name, the message, the introduction and
 * three toggle groups. Bind stores a view model in a reactive property, and Start's subscription
 * runs Initialize for each non-null model, whether Bind comes before or after Start. Initialize
 * shows the current values and wires the close button, the confirm button and the three text
 * fields. Each field's change handler updates a validity flag, and the flags together decide
 * whether confirm can be pressed. Confirm sends the selections and texts to the view model, whose
 * success and failure streams open common popups that close or return to the guild admin
 * transition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using CommonPopup = UI.Scripts.Parts.CommonPopup;

namespace UI.Scripts.SubPage.Guild
{
    public class GuildProfileEditView : UI.Scripts.Parts.Popup
    {
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
        /// <summary>
        /// Popup IDs passed to PopupController.OpenCommonPopup for the popups shown after a failed
        /// or successful update.
        /// </summary>
        private const int FAILURE_UPDATE_POPUP_ID = 212;
        private const int SUCCESS_UPDATE_POPUP_ID = 163;

        [SerializeField] [Tooltip("ポップアップアニメーション用")]
        private Animator _popupAnimation;

        [SerializeField] [Tooltip("閉じるボタン")] private Button _closeButton;

        [SerializeField] [Tooltip("決定ボタン")] private Button _determinationButton;

        [SerializeField] [Tooltip("ギルド名入力")]
        private WebGLNativeInputField _guildNameInputField;

        [SerializeField] [Tooltip("現在のギルド名テキスト")]
        private Text _currentGuildNameText;

        [SerializeField] [Tooltip("使用できない文字：ギルド名")]
        private GameObject _warningGuildNameNode;

        [SerializeField] [Tooltip("ギルド内メッセージ入力")]
        private WebGLNativeInputField _guildMessageInputField;

        [SerializeField] [Tooltip("現在のギルドメッセージテキスト")]
        private Text _currentGuildMessageText;

        [SerializeField] [Tooltip("使用できない文字：ギルド内メッセージ")]
        private GameObject _warningGuildMessageNode;

        [SerializeField] [Tooltip("ギルド紹介文入力")]
        private WebGLNativeInputField _guildIntroductionInputField;

        [SerializeField] [Tooltip("現在のギルド紹介文テキスト")]
        private Text _currentGuildIntroductionText;

        [SerializeField] [Tooltip("使用できない文字：ギルド紹介文")]
        private GameObject _warningGuildIntroductionNode;

        [SerializeField] [Tooltip("自動承認のToggleMap")]
        private AutoApprovalMap _autoApprovalMap;

        [SerializeField] [Tooltip("プレイスタイルのToggleMap")]
        private GuildPlayStyleMap _guildPlayStyleMap;

        [SerializeField] [Tooltip("活動時間のToggleMap")]
        private ActivityTimeMap _activityTimeMap;

        /// <summary>
        /// Each flag starts true so confirm is enabled before any typing; a field's handler sets
        /// its flag false while that text fails the character check.
        /// </summary>
        private readonly BoolReactiveProperty CanUpdateName = new BoolReactiveProperty(true);
        private readonly BoolReactiveProperty CanUpdateMessage = new BoolReactiveProperty(true);
        private readonly BoolReactiveProperty CanUpdateIntrodution = new BoolReactiveProperty(true);

        /// <summary>
        /// Start subscribes to this property, so assigning a model here is what triggers
        /// Initialize.
        /// </summary>
        private readonly ReactiveProperty<IGuildProfileEditViewModel> _viewModel =
            new ReactiveProperty<IGuildProfileEditViewModel>();

        public void Bind(IGuildProfileEditViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        void Initialize(IGuildProfileEditViewModel viewModel)
        {
            // The view model sets up each toggle map here, before any CurrentSelectedType call
            // reads which toggle is on.
            viewModel.InitializeAutoApprovalType(_autoApprovalMap);
            viewModel.InitializePlayStyleType(_guildPlayStyleMap);
            viewModel.InitializeActivyTimeType(_activityTimeMap);

            _currentGuildNameText.text = viewModel.GuildName;
            _currentGuildMessageText.text = viewModel.GuildMessage;
            _currentGuildIntroductionText.text = viewModel.GuildIntroduction;
            // Only a Master can edit the name; for any other post the name field stays
            // non-interactable, while the message and introduction fields stay editable.
            _guildNameInputField.interactable = viewModel.GuildPost == GuildPost.Master;

            //閉じる
            _closeButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // Closing without saving ends on the guild admin transition, the same place a
                    // successful update goes.
                    var transition = PopupController.Instance.GetTransition<GuildAdminTransition>();
                    PopupController.Instance.CloseSelectStartAsCoroutine(transition);
                })
                .AddTo(this);

            //決定ボタンの押下状態の取得
            SubscribeDeterminationButtonState(viewModel);
            //InputFieldの値に変化があるかどうか監視
            SubscribeInputFieldChange();
            //ポップアップ表示の監視
            SubscribeShowPopup(viewModel);
        }

        private void SubscribeDeterminationButtonState(IGuildProfileEditViewModel viewModel)
        {
            _determinationButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // CurrentSelectedType returns the type of the first toggle that is on, so each
                    // map needs at least one toggle on by this point.
                    var autoApprovalOption = _autoApprovalMap.CurrentSelectedType();
                    // Auto approval is true only when the selected option equals ON; any other
                    // option counts as off.
                    var isAutoApproval = AutoApprovalFilterOption.ON.Equals(autoApprovalOption);
                    var guildPlayStyleOption = _guildPlayStyleMap.CurrentSelectedType();
                    var activityTimeOption = _activityTimeMap.CurrentSelectedType();

                    // The raw field texts go to the view model unchanged; the newline trimming and
                    // the character check have already run in the change handlers.
                    var guildNameText = _guildNameInputField.text;
                    var guildMessageText = _guildMessageInputField.text;
                    var guildIntroductionText = _guildIntroductionInputField.text;
                    viewModel.OnClickDeterminationButton(isAutoApproval, guildPlayStyleOption, activityTimeOption,
                        guildNameText, guildMessageText, guildIntroductionText);
                })
                .AddTo(this);

            // ReactiveProperty emits its current value on subscribe, so this runs at once with
            // true, true, true and enables the button. For example, if the message flag turns
            // false, true && false && true gives false and the button is disabled until that text
            // passes again.
            Observable.CombineLatest(CanUpdateName, CanUpdateMessage, CanUpdateIntrodution,
                    (b1, b2, b3) => b1 && b2 && b3)
                .Subscribe(isOn => { _determinationButton.interactable = isOn; })
                .AddTo(this);
        }

        private void SubscribeInputFieldChange()
        {
            // DistinctUntilChanged skips values equal to the last one. Writing changeText back to
            // the field (see below) fires the stream again, and once that value repeats it is
            // dropped instead of looping.
            _guildNameInputField.OnValueChangedAsObservable()
                .DistinctUntilChanged()
                .Subscribe(guildName =>
                {
                    var changeText = guildName;
                    // A newline here means Enter was pressed in the single-line field: the text is
                    // cut to one line and the field is deactivated, so Enter ends editing instead
                    // of adding a line.
                    var lineCount = CheckUserInput.Instance.CountNewLineIn(changeText);
                    if (lineCount > 0)
                    {
                        changeText = CheckUserInput.Instance.LimitLineCount(changeText, 1);
                        _guildNameInputField.DeactivateInputField();
                    }

                    // The warning node is shown exactly when the check fails, and the same result
                    // updates the flag that gates the confirm button.
                    bool isCanUpdate = CheckUserInput.Instance.DetectIsAdobeJapanString(changeText);
                    _warningGuildNameNode.SetActive(!isCanUpdate);
                    CanUpdateName.Value = isCanUpdate;

                    // WebGLのNativeInputでは直接textを通常のInputFieldの値に入れることができず、nullになってしまう
                    // そのため、改行が含まれている場合は、改行を除いた文字列をWebGL側に返してあげることでInputField.onValueChangedを発火させて
                    // 通常のInputFieldの値を変えられるようにしている
                    // SendValueToUnityメソッドが呼ばれる度にonValueChangedが発火するように改造済み
                    _guildNameInputField.text = changeText;
                })
                .AddTo(this);

            // Same handling as the name field: one line only, character check, warning node and
            // flag, then the text is written back.
            _guildMessageInputField.OnValueChangedAsObservable()
                .DistinctUntilChanged()
                .Subscribe(message =>
                {
                    var changeText = message;
                    var lineCount = CheckUserInput.Instance.CountNewLineIn(changeText);
                    if (lineCount > 0)
                    {
                        changeText = CheckUserInput.Instance.LimitLineCount(changeText, 1);
                        _guildMessageInputField.DeactivateInputField();
                    }

                    bool isCanUpdate = CheckUserInput.Instance.DetectIsAdobeJapanString(changeText);
                    _warningGuildMessageNode.SetActive(!isCanUpdate);
                    CanUpdateMessage.Value = isCanUpdate;

                    _guildMessageInputField.text = changeText;
                })
                .AddTo(this);

            // Same handling again for the introduction, updating the introduction flag.
            _guildIntroductionInputField.OnValueChangedAsObservable()
                .DistinctUntilChanged()
                .Subscribe(introduction =>
                {
                    var changeText = introduction;
                    var lineCount = CheckUserInput.Instance.CountNewLineIn(changeText);
                    if (lineCount > 0)
                    {
                        changeText = CheckUserInput.Instance.LimitLineCount(changeText, 1);
                        _guildIntroductionInputField.DeactivateInputField();
                    }

                    bool isCanUpdate = CheckUserInput.Instance.DetectIsAdobeJapanString(changeText);
                    _warningGuildIntroductionNode.SetActive(!isCanUpdate);
                    CanUpdateIntrodution.Value = isCanUpdate;

                    _guildIntroductionInputField.text = changeText;
                })
                .AddTo(this);
        }

        private void SubscribeShowPopup(IGuildProfileEditViewModel viewModel)
        {
            // After a failed update, any button on the failure popup just closes that popup, so
            // the edit view and the user's input stay open for another try.
            viewModel.ShowUpdateFailurePopup
                .Subscribe(type =>
                    {
                        SubscribePopUpSelectButton(FAILURE_UPDATE_POPUP_ID)
                            .Subscribe(selectType => { PopupController.Instance.CloseStartAsCoroutine(); })
                            .AddTo(this);
                    }
                ).AddTo(this);

            // After a successful update, the view model is notified first and then the popup stack
            // closes back to the guild admin transition.
            viewModel.ShowUpdateSuccessPopup
                .Subscribe(_ =>
                {
                    PopupController.Instance.GetCommonPopupTransition(SUCCESS_UPDATE_POPUP_ID);
                    SubscribePopUpSelectButton(SUCCESS_UPDATE_POPUP_ID)
                        .Subscribe(selectType =>
                        {
                            viewModel.OnClickOnSuccessPopup();
                            var transition = PopupController.Instance.GetTransition<GuildAdminTransition>();
                            PopupController.Instance.CloseSelectStartAsCoroutine(transition);
                        })
                        .AddTo(this);
                }).AddTo(this);
        }

        /// <summary>
        /// Open and Close are the Popup coroutines that PopupController runs; each waits for its
        /// Animator state to finish playing.
        /// </summary>
        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            // The view is deactivated only after the close animation has finished, so the
            // animation stays visible while it plays.
            gameObject.SetActive(false);
        }

        /// <summary>
        /// 決定ボタンの表示が完了した後に選択されたボタンの識別値を操作できる
        /// </summary>
        /// <param name="popupID">トランジションを取得する際に指定したID</param>
        /// <returns>Cancel, OK, Close</returns>
        private UniRx.IObservable<CommonPopup.SelectType> SubscribePopUpSelectButton(int popupID)
        {
            // FromCoroutineValue runs the OpenCommonPopup coroutine and takes the observable it
            // yields, and SelectMany flattens that into the button the user selects. Each handler
            // above subscribes to this once per popup.
            return Observable.FromCoroutineValue<UniRx.IObservable<CommonPopup.SelectType>>(
                    () => PopupController.Instance.OpenCommonPopup(popupID))
                .SelectMany(x => x);
        }

        /// <summary>
        /// Start subscribes here, and because ReactiveProperty replays its current value, a Bind
        /// done before Start still triggers Initialize.
        /// </summary>
        void Start()
        {
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }

    /// <summary>
    /// 自動承認On/Offのタブから選択。初期値はOff
    /// </summary>
    [Serializable]
    public class AutoApprovalMap
    {
        /// <summary>
        /// The list order matters: when more than one toggle is on, the earlier pair wins.
        /// </summary>
        public List<AutoApprovalPair> AutoApprovalPairs;

        public AutoApprovalFilterOption CurrentSelectedType()
        {
            // First throws InvalidOperationException when no toggle in the list is on.
            return AutoApprovalPairs.First(x => x.Toggle.isOn).Type;
        }

        [Serializable]
        public class AutoApprovalPair
        {
            // 自動承認On/Off時のフィルター表示種類
            public AutoApprovalFilterOption Type;
            // 自動承認On/Offのタブ切り替え
            public Toggle Toggle;
        }
    }

    /// <summary>
    /// Same pairing of toggles to options as the other maps, here for capacity filter options; this
    /// view does not use this map itself.
    /// </summary>
    [Serializable]
    public class MemberCapacityMap
    {
        public List<MemberCapacityPair> MemberCapacityPairs;

        public IncludeNoCapacityFilterOption CurrentSelectedType()
        {
            return MemberCapacityPairs.First(x => x.Toggle.isOn).Type;
        }

        [Serializable]
        public class MemberCapacityPair
        {
            public IncludeNoCapacityFilterOption Type;
            public Toggle Toggle;
        }
    }

    /// <summary>
    /// プレイスタイルタブから選択。初期値はこだわりなし
    /// </summary>
    [Serializable]
    public class GuildPlayStyleMap
    {
        public List<GuildPlayStylePair> GuildPlayStylePairs;

        public GuildPlayStyleFilterOption CurrentSelectedType()
        {
            return GuildPlayStylePairs.First(x => x.Toggle.isOn).Type;
        }

        [Serializable]
        public class GuildPlayStylePair
        {
            // プレイスタイルのフィルター表示
            public GuildPlayStyleFilterOption Type;
            // プレイスタイルの切り替えタブ
            public Toggle Toggle;
        }
    }

    [Serializable]
    public class ActivityTimeMap
    {
        public List<ActivityTimePair> ActivityTimePairs;

        /// <summary>
        /// Same first-on-toggle lookup as the other maps, with the same exception when no toggle is
        /// on.
        /// </summary>
        public ActivityTimeFilterOption CurrentSelectedType()
        {
            return ActivityTimePairs.First(x => x.Toggle.isOn).Type;
        }

        /// <summary>
        /// 活動時間タブから選択。初期値は指定なし
        /// </summary>
        [Serializable]
        public class ActivityTimePair
        {
            // 活動時間のフィルター表示
            public ActivityTimeFilterOption Type;
            // 活動時間の切り替えタブ
            public Toggle Toggle;
        }
    }
}
