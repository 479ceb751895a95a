/*
 * Popup showing gacha notes with a single close button. Pressing that button asks PopupController
 * to close all popups, not only this one. Open and Close just play the shared sub-page open and
 * close animations, and Close leaves the GameObject active.
 */
using System.Collections;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;


namespace UI.Scripts.SubPage.Gacha {
    public class AttentionMattersView : Parts.Popup {
        [SerializeField, Header ("アニメーション")]
        private Animator _popupAnimation;

        [SerializeField, Header ("閉じるボタン")]
        private Button _closeButton;

        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        public override IEnumerator Open (){
            yield return _popupAnimation.PlayAsync (POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close (){
            yield return _popupAnimation.PlayAsync (POPUP_ANIMATION_CLOSE);
        }

        private IObservable<Unit> OnClickCloseButton (){
            return _closeButton.OnClickAsObservable ();
        }

        /// <summary>
        /// The close subscription is made in Start and tied to this component's lifetime through
        /// AddTo.
        /// </summary>
        void Start (){
            OnClickCloseButton ()
                .Subscribe (_ => PopupController.Instance.CloseAllStartAsCoroutine ())
                .AddTo (this);
        }
    }
}
