/*
 * Drives the new-sheet switch effect through one Animator with the shared login-bonus animation
 * helpers: a caller starts the show or hide effect, polls the matching completion check, and can
 * skip to the end state.
 */
using UnityEngine;
using UI.Scripts.Page.LoginBonus;

namespace UI.Scripts.Parts.LoginBonus {
    public class LoginBonusNewSheetView : MonoBehaviour {
        [SerializeField, Header("新しいシート切り替え演出Animator")]
        private Animator _newSheetAnimator;
        

        /// <summary>
        /// 新しいシート演出表示演出を再生する
        /// </summary>
        public void ShowNewSheetAtAnimation() {
            LoginBonusAnimationUtility.SetAnimationDisplay(_newSheetAnimator, true, false);
        }

        /// <summary>
        /// 新しいシート演出表示演出が終了しているかどうか
        /// </summary>
        public bool IsNewSheetAnimationShowingCompleted() {
            // Showing counts as finished at the helper's waiting state; hiding, below, counts as
            // finished at the idle state.
            return LoginBonusAnimationUtility.IsAnimationWaiting(_newSheetAnimator);
        }

        /// <summary>
        /// 新しいシート演出非表示演出を再生する
        /// </summary>
        public void HideNewSheetAtAnimation() {
            LoginBonusAnimationUtility.SetAnimationDisplay(_newSheetAnimator, false, false);
        }

        /// <summary>
        /// 新しいシート演出非表示演出が終了しているかどうか
        /// </summary>
        public bool IsNewSheetAnimationHidingCompleted() {
            return LoginBonusAnimationUtility.IsAnimationIdling(_newSheetAnimator);
        }

        /// <summary>
        /// 新しいシート演出をスキップする（終了状態にする）
        /// </summary>
        public void SkipNewSheetAnimation() {
            LoginBonusAnimationUtility.SkipAnimation(_newSheetAnimator);
        }
    }
}
