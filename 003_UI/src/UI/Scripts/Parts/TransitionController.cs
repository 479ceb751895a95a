/*
 * Routes a page transition request by its runtime type: sub-page and popup transitions are opened
 * through PopupController, and any other transition is handed to PageRouter. Each route runs as a
 * coroutine on this singleton, so the caller returns at once and the work continues over later
 * frames. The popup and sub-page routes catch errors from the opening step and log them instead of
 * letting them escape.
 */
using System;
using System.Collections;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts
{
    public class TransitionController : SingletonMonoBehaviour<TransitionController>
    {
        public void Transition<T>(T transition) where T : PageTransition
        {
            // The sub-page check comes before the popup check, and each matching case returns, so
            // a transition takes only the first route it matches.
            if (transition is CommonSubPageTransition)
            {
                StartCoroutine(OpenSubPage(transition as CommonSubPageTransition));
                return;
            }

            if (transition is CommonPopupTransition)
            {
                StartCoroutine(OpenPopup(transition as CommonPopupTransition));
                return;
            }
            StartCoroutine(PageRouter.Instance.Transition(transition, false));
        }
        IEnumerator OpenPopup(CommonPopupTransition transition)
        {
            Exception error = default;
            // ToSafeEnumerator hands a failure to this callback, so the error is captured and only
            // its message is logged, while sub-page failures below log the whole exception.
            yield return PopupController.Instance.OpenCommonPopup(transition.ID).ToSafeEnumerator(ex =>
            {
                error = ex;

            });
            if (error != null)
            {
                Debug.LogError(error.Message);
            }
        }
        IEnumerator OpenSubPage(CommonSubPageTransition transition)
        {
            Exception error = default;
            yield return PopupController.Instance.OpenCommonSubPage(transition.name).ToSafeEnumerator(ex =>
            {
                error = ex;
            });
            if (error != null)
            {
                Debug.LogException(error);
            }
        }

    }
}
