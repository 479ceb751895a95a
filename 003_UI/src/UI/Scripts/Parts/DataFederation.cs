/*
 * Popup for entering a DataFederation code. It exposes the confirm, cancel and close buttons as
 * observables and animates its own opening and closing.
 */
using System.Collections;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class DataFederation : Popup
    {
        [SerializeField] private Animator OpenCloseAnimator;
        [SerializeField] private Button FederationButton;
        [SerializeField] private Button CancelButton;
        [SerializeField] private Button CloseButton;
        [SerializeField] private InputField FederationCodeField;
        public IObservable<string> OnStartFederationAsObservable()
        {
            // The code is read from the input field at click time, so each click emits the text as
            // it stands then.
            return FederationButton.OnClickAsObservable().Select(_ => FederationCodeField.text);
        }

        public IObservable<Unit> OnClickCancelAsObservable()
        {
            return CancelButton.OnClickAsObservable();
        }

        public IObservable<Unit> OnClickCloseAsObservable()
        {
            return CloseButton.OnClickAsObservable();
        }

        public override IEnumerator Open()
        {
            // The object is activated before playing so the animator can run the open animation.
            gameObject.SetActive(true);
            yield return OpenCloseAnimator.PlayAsync("PopupAnimation_Open");
        }

        public override IEnumerator Close()
        {
            yield return OpenCloseAnimator.PlayAsync("PopupAnimation_Close");
            // Deactivation waits for the close animation so the popup stays visible until it
            // finishes.
            gameObject.SetActive(false);
        }
        
        private void Awake()
        {
            // Starts hidden so the popup appears only through Open.
            gameObject.SetActive(false);
        }
    }
}
