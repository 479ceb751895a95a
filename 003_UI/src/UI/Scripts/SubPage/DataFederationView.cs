/*
 * Runs the data federation popup. Open and Close play the popup animator's open and close states,
 * and Close deactivates the object only after its animation finishes. Clicking the federation
 * button emits the code field's text, and Bind forwards that code and the password field's text to
 * the view model. The close and cancel buttons both ask the shared PopupController to close the
 * popup. Every subscription is tied to this component's lifetime through AddTo.
 */
using System.Collections;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UI.Scripts.Interfaces.Other;
using UI.Scripts.Parts;
using UI.Scripts.Route;

namespace UI.Scripts.SubPage
{
    public class DataFederationView : Parts.Popup
    {
        [SerializeField] private Animator _popupAnimation;
        [SerializeField] private Button _closeButton;
        [SerializeField] private Button _federationButton;
        [SerializeField] private Button _cancelButton;
        [SerializeField] private InputField _federationCodeField;
        [SerializeField] private InputField _passwordField;

        private const string POPUP_ANIMATION_OPEN = "PopupAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "PopupAnimation_Close";

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// 連携開始ボタンがクリックされたら入力されたテキストが流れてくる
        /// </summary>
        public IObservable<string> OnStartFederationAsObservable()
        {
            // The Select runs on each click, so the text emitted is what the field holds at click
            // time, not at subscription time.
            return _federationButton.OnClickAsObservable()
                .Select((_) => _federationCodeField.text);
        }
        
        public IObservable<Unit> OnClickCancelAsObservable()
        {
            return _cancelButton.OnClickAsObservable();
        }

        private IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable();
        }

        public void Bind(IDataFederationViewModel viewModel)
        {
            OnStartFederationAsObservable()
                .Subscribe((federationText) =>
                           {
                               // The password is read inside the handler, so the code and the
                               // password come from the same click.
                               viewModel.OnClickFederation(federationText, _passwordField.text);
                           })
                .AddTo(this);
        }

        private void Start()
        {
            // Close and cancel do the same thing; neither notifies the view model.
            OnClickCloseButton()
                .Subscribe((_) => { PopupController.Instance.CloseStartAsCoroutine(); })
                .AddTo(this);
            
            OnClickCancelAsObservable()
                .Subscribe((_) => { PopupController.Instance.CloseStartAsCoroutine(); })
                .AddTo(this);
        }
    }
}
