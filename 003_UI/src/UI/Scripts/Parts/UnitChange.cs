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
    public class UnitChange : Popup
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
            // The object is activated before the open animation because an Animator on an inactive
            // GameObject does not play.
            gameObject.SetActive(true);

            yield return OpenCloseAnimator.PlayAsync("SubPageIndexAnimation_Open");
        }

        public override IEnumerator Close()
        {

            yield return OpenCloseAnimator.PlayAsync("SubPageIndexAnimation_Close");
            // Deactivation waits until the close animation has finished, so the popup stays
            // visible while it closes.
            gameObject.SetActive(false);



        }

        void Awake()
        {
            gameObject.SetActive(false);
        }



    }
}
