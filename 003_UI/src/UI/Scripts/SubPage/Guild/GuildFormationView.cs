/*
 * Runs the guild creation popup: it checks the typed guild name, hands the name to the view model
 * when the establish button is pressed, and shows the warnings and result popups the view model
 * asks for. Start wires the close button and the name check first, then runs Initialize once a
 * non-null view model arrives through Bind. Every check of the name turns the establish button off
 * and hides the duplicate warning, so only a name that passes the check re-enables the button. The
 * success popup reads the input field text at the moment it opens, so it shows whatever name the
 * field then holds.
 */
using System;
using System.Collections;
using DG.Tweening;
using Program.Scripts;
using Program.Scripts.Extensions;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Guild
{
    public class GuildFormationView : Parts.Popup
    {
        /// <summary> 警告文言を消すまでの秒数 </summary>
        private const int SECONDS_UNTIL_DISAPPEAR_WARNING_TEXT = 2; 
        
        // 以下、ポップアップID
        private const int GUILD_ESTABLISH_SUCCESS_POPUP_ID = 204;
        private const int GUILD_ESTABLISH_FAILURE_POPUP_ID = 224;
        private const int FAILURE_UPDATE_POPUP_ID = 212;
        
        // 以下、ポップアップに表示する文言たち
        private const string FAILURE_UPDATE_BODY_FORMAT = "{0}\nギルドプロフィールを更新することができませんでした。";
        private const string GUILD_ESTABLISH_SUCCESS_TEXT_FORMAT = "<color=yellow>{0}</color>\nを結成しました！";

        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
        
        [SerializeField]
        [Tooltip("ポップアップアニメーション用")]
        private Animator _popupAnimation;
        
        [SerializeField]
        [Tooltip("閉じるボタン")]
        private Button _closeButton;
        
        [SerializeField]
        [Tooltip("結成したいギルド名の入力")]
        private WebGLNativeInputField _guildNameInputField;
        
        [SerializeField]
        [Tooltip("ギルド結成ボタン")]
        private Button _establishButton;
        
        [SerializeField]
        [Tooltip("重複警告Node")]
        private GameObject _warningDuplicatedNode;
        
        [SerializeField]
        [Tooltip("使用できない文字：ギルド名")]
        private GameObject _warningGuildNameNode;
            
        /// <summary>
        /// Holds the bound view model; Start subscribes to it, so Bind may be called before or
        /// after Start.
        /// </summary>
        private readonly ReactiveProperty<IGuildFormationViewModel> _viewModel = new ReactiveProperty<IGuildFormationViewModel>();

        public void Bind(IGuildFormationViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// Wiring that needs no view model, so it can run in Start before Bind.
        /// </summary>
        private void DefaultInitialize()
        {
            _warningDuplicatedNode.SetActive(false);
            
            _closeButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                })
                .AddTo(this);

            // Every edit of the name goes through CheckAndProofGuildName, which decides whether
            // the establish button is enabled.
            _guildNameInputField
                .OnValueChangedAsObservable()
                .Subscribe(CheckAndProofGuildName)
                .AddTo(this);
        }
        
        /// <summary>
        /// Subscriptions are tied to this component with AddTo, and a new set is added for each new
        /// non-null view model.
        /// </summary>
        private void Initialize(IGuildFormationViewModel viewModel)
        {
            _establishButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    viewModel.OnClickEstablishButton(_guildNameInputField.text);
                })
                .AddTo(this);
            
            // Do shows the warning on every request, and Throttle only passes the last request
            // after 2000 ms of quiet. Requests at 0 s and 1.5 s therefore hide the warning at 3.5
            // s, not at 2 s.
            viewModel.RequestWarningDuplicatedName
                .Do(x =>
                {
                    ShowDupicateGuild(true);
                })
                .Throttle(TimeSpan.FromMilliseconds(SECONDS_UNTIL_DISAPPEAR_WARNING_TEXT * 1000))
                .Subscribe(_ =>
                {
                    ShowDupicateGuild(false);
                })
                .AddTo(this);

            viewModel.ShowEstablishSuccessPopup
                .Subscribe(_ =>
                {
                    SubscribeEstablishSuccessPopup(viewModel);
                })
                .AddTo(this);

            // Any button on the failure popup closes it through the controller's Close coroutine,
            // run on this component.
            viewModel.ShowEstablishFailurePopup
                .Subscribe(_ =>
                {
                    PopupController.Instance.ObservableCommonPopupSelectButton(GUILD_ESTABLISH_FAILURE_POPUP_ID)
                        .Subscribe(type =>
                        {
                            StartCoroutine(PopupController.Instance.Close());
                        })
                        .AddTo(this);
                }).AddTo(this);
        }
        
        private void ShowDupicateGuild(bool active)
        {
            _warningDuplicatedNode.SetActive(active);
        }
        
        private void CheckAndProofGuildName(string guildName)
        {
            // Disabled first so that every early state of the name leaves the button off until the
            // final check below.
            _establishButton.interactable = false;
            _warningDuplicatedNode.SetActive(false);

            var text = guildName;

            // A newline in the name is cut down to one line, and the input field is deactivated so
            // editing stops there.
            var isNewLine = CheckUserInput.Instance.CountNewLineIn(text) > 0;
            if (isNewLine)
            {
                text = CheckUserInput.Instance.LimitLineCount(text, 1);
                
                _guildNameInputField.DeactivateInputField();
            }
            
            // The name's characters are tested with CheckUserInput; a failing name shows the guild
            // name warning.
            var isOk = CheckUserInput.Instance.DetectIsAdobeJapanString(text);
            
            _warningGuildNameNode.SetActive(!isOk);
            // The corrected text is written back so the field shows the single-line version.
            _guildNameInputField.text = text;
            // The button needs both a passing check and a non-blank name: "  " trims to length 0
            // and leaves it disabled.
            _establishButton.interactable = isOk && _guildNameInputField.text.Trim().Length > 0;
        }

        private void ShowDuplicateWarningPopup()
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(FAILURE_UPDATE_POPUP_ID);
            transition.Config.BodyText = string.Format(FAILURE_UPDATE_BODY_FORMAT,
                GuildFailureUpdatePopupType.AlreadyName.ToDisplayName());
            
            PopupController.Instance.ObservableCommonPopupSelectButton(FAILURE_UPDATE_POPUP_ID)
                .Subscribe(type =>
                {
                    PopupController.Instance.CloseAllStartAsCoroutine();
                    
                })
                .AddTo(this);
            
            SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE2);
        }

        private void SubscribeEstablishSuccessPopup(IGuildFormationViewModel viewModel)
        {
            // The body text is written into the transition's config before the popup is requested,
            // with the entered name shown in yellow.
            var transition = PopupController.Instance.GetCommonPopupTransition(GUILD_ESTABLISH_SUCCESS_POPUP_ID);
            
            transition.Config.BodyText = string.Format(GUILD_ESTABLISH_SUCCESS_TEXT_FORMAT,
                _guildNameInputField.text);

            // Any button on the success popup is passed to the view model as a press of the
            // my-guild button.
            PopupController.Instance.ObservableCommonPopupSelectButton(GUILD_ESTABLISH_SUCCESS_POPUP_ID)
                .Subscribe(type =>
                {
                    viewModel.OnClickMyGuildButton();
                })
                .AddTo(this);
        }
        
        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);

            // The object is hidden only after the close animation has finished playing.
            gameObject.SetActive(false);
        }

        /// <summary>
        /// DefaultInitialize runs first; then the Where filter skips null, so Initialize runs only
        /// for a bound view model.
        /// </summary>
        private void Start()
        {
            DefaultInitialize();
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
