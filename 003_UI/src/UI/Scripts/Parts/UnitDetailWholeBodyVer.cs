/*
 * Popup that shows and hides itself with open and close animations on its Animator, and exposes
 * its close button's clicks as an observable.
 */
using System.Collections;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class UnitDetailWholeBodyVer : Popup
    {
        [SerializeField]
        Animator OpenCloseAnimator;
        [SerializeField]
        Button CloseButton;

        public IObservable<Unit> OnClickCloseAsObservable()
        {
            return CloseButton.OnClickAsObservable();
        }

        public override IEnumerator Open()
        {
            // Activation must come first, since an Animator on an inactive GameObject does not
            // play the open animation.
            gameObject.SetActive(true);

            yield return OpenCloseAnimator.PlayAsync("SubPageIndexAnimation_Open");
        }

        public override IEnumerator Close()
        {

            yield return OpenCloseAnimator.PlayAsync("SubPageIndexAnimation_Close");
            // The object is hidden only after the close animation finishes, so the animation stays
            // visible to the end.
            gameObject.SetActive(false);



        }

        void Awake()
        {
            gameObject.SetActive(false);
        }



    }
}
