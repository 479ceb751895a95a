/*
 * Terms-of-service popup that plays an open animation, then links the agree toggle to the agree
 * button and the terms link to an external page. Close plays the closing animation and then hides
 * the object. The agree, disagree and close clicks are handed out as streams for the caller to act
 * on.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

namespace UI.Scripts.Parts
{
    public class TermsOfService : Popup
    {
        /// <summary>
        ///     利用規約ページへ飛ぶURL
        /// </summary>
        const string TermsOfUseUrl = "http://terms.example/terms/terms_of_service.html";

        [SerializeField] Animator _openCloseAnimator;

        [SerializeField] Button _termsOfUseButton;

        [SerializeField] Toggle _agreeToggle;

        [SerializeField] Button _agreeButton;

        [SerializeField] Button _disagreeButton;

        [SerializeField] Button _closeButton;

        const string PopupAnimationOpen = "SubPageIndexAnimation_Open";
        const string PopupAnimationClose = "SubPageIndexAnimation_Close";


        /// <summary>
        /// The caller subscribes to these streams; this class does not act on agree, disagree or
        /// close itself.
        /// </summary>
        public IObservable<Unit> OnClickAgreeAsObservable()
        {
            return _agreeButton.OnClickAsObservable();
        }

        public IObservable<Unit> OnClickDisagreeAsObservable()
        {
            return _disagreeButton.OnClickAsObservable();
        }

        public IObservable<Unit> OnClickCloseAsObservable()
        {
            return _closeButton.OnClickAsObservable();
        }

        /// <summary>
        /// The object is activated before the animation so the animation can play. The toggle and
        /// link handlers are added only after the open animation finishes.
        /// </summary>
        public override IEnumerator Open()
        {
            gameObject.SetActive(true);

            yield return _openCloseAnimator.PlayAsync(PopupAnimationOpen);

            _agreeToggle.OnPointerClickAsObservable()
                .Subscribe(_ =>
                {
                    // Sets the agree button to match the toggle at the moment of the click:
                    // enabled only while the toggle reads on.
                    _agreeButton.interactable = false;
                    if (_agreeToggle.isOn)
                    {
                        _agreeButton.interactable = true;
                    }
                })
                .AddTo(this);

            _termsOfUseButton.OnClickAsObservable()
                .Subscribe(_ => { Application.OpenURL(TermsOfUseUrl); })
                .AddTo(this);
        }

        public override IEnumerator Close()
        {
            // The object stays active until the close animation ends, then is hidden.
            yield return _openCloseAnimator.PlayAsync(PopupAnimationClose);
            gameObject.SetActive(false);
        }
    }
}
