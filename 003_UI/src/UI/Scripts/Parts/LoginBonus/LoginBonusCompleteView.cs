/*
 * Drives the COMPLETE effect through one Animator with the shared login-bonus animation helpers: a
 * caller starts the show or hide effect, then polls the matching completion check, and can skip to
 * the end state.
 */
using UnityEngine;
using UI.Scripts.Page.LoginBonus;

namespace UI.Scripts.Parts.LoginBonus {
    public class LoginBonusCompleteView : MonoBehaviour {
        [SerializeField, Header("COMPLETE演出Animator")]
        private Animator _completeAnimator;


        /// <summary>
        /// COMPLETE演出表示演出を再生する
        /// </summary>
        public void ShowCompleteAtAnimation() {
            LoginBonusAnimationUtility.SetAnimationDisplay(_completeAnimator, true, false);
        }

        /// <summary>
        /// COMPLETE演出表示演出が終了しているかどうか
        /// </summary>
        public bool IsCompleteAnimationShowingCompleted() {
            // Showing counts as finished when the helper reports the waiting state, while hiding
            // counts as finished at the idle state checked below.
            return LoginBonusAnimationUtility.IsAnimationWaiting(_completeAnimator);
        }

        /// <summary>
        /// COMPLETE演出非表示演出を再生する
        /// </summary>
        public void HideCompleteAtAnimation() {
            LoginBonusAnimationUtility.SetAnimationDisplay(_completeAnimator, false, false);
        }

        /// <summary>
        /// COMPLETE演出非表示演出が終了しているかどうか
        /// </summary>
        public bool IsCompleteAnimationHidingCompleted() {
            return LoginBonusAnimationUtility.IsAnimationIdling(_completeAnimator);
        }

        /// <summary>
        /// COMPLETE演出をスキップする（終了状態にする）
        /// </summary>
        public void SkipCompleteAnimation() {
            LoginBonusAnimationUtility.SkipAnimation(_completeAnimator);
        }
    }
}
