/*
 * Drives a login-bonus Animator through its bool parameters and reads its base-layer state to tell
 * whether it is in Wait or Idle. Callers set the display and skip flags, poll the two state
 * checks, and can force a skip only while other states play.
 */
using UnityEngine;

namespace UI.Scripts.Page.LoginBonus {

    /// <summary>
    /// ログインボーナス演出用アニメーションUtility
    /// </summary>
    public static class LoginBonusAnimationUtility {
        // ==================================================
        // 変数

        // Animatorのパラメーター名
        private const string ANIMATION_DISPLAY_PARAMETER_NAME = "IsDisplay";
        /// <summary>
        /// These strings must match the parameter names defined in the Animator Controller exactly.
        /// </summary>
        private const string ANIMATION_SKIP_PARAMETER_NAME = "IsSkip";
        private const string ANIMATION_EYE_CLOSE_PARAMETER_NAME = "IsEyeClose";

        /// <summary>
        /// Only layer 0 is checked against these state names, so states on other layers never
        /// count.
        /// </summary>
        private const string ANIMATION_WAIT_STATE_NAME = "Wait";
        private const string ANIMATION_IDLE_STATE_NAME = "Idle";

        // ==================================================
        // 関数

        /// <summary>
        /// 表示用アニメーションを設定
        /// </summary>
        /// <param name="isDisplay">表示に用いるかどうか</param>
        /// <param name="isSkip">Idleを飛ばすかどうか</param>
        public static void SetAnimationDisplay(Animator animator, bool isDisplay, bool isSkip) {
            if (animator == null) return;

            animator.SetBool(ANIMATION_DISPLAY_PARAMETER_NAME, isDisplay);
            animator.SetBool(ANIMATION_SKIP_PARAMETER_NAME, isSkip);
        }

        /// <summary>
        /// アニメーションが待機中かどうか
        /// </summary>
        public static bool IsAnimationWaiting(Animator animator) {
            // A missing animator counts as waiting, so callers polling for Wait stop instead of
            // looping forever.
            if (animator == null) return true;

            return animator.GetCurrentAnimatorStateInfo(0).IsName(ANIMATION_WAIT_STATE_NAME);
        }

        /// <summary>
        /// アニメーションがIdle中かどうか
        /// </summary>
        public static bool IsAnimationIdling(Animator animator) {
            if (animator == null) return true;

            return animator.GetCurrentAnimatorStateInfo(0).IsName(ANIMATION_IDLE_STATE_NAME);
        }

        /// <summary>
        /// アニメーションをスキップ
        /// </summary>
        public static void SkipAnimation(Animator animator) {
            if (animator == null) return;
            // The skip flag is set only mid-playback; in Wait or Idle there is nothing to skip.
            if (IsAnimationWaiting(animator) || IsAnimationIdling(animator)) return;

            animator.SetBool(ANIMATION_SKIP_PARAMETER_NAME, true);
        }
    }
}
