using System.Collections;
using UniRx;
using UnityEngine;

namespace UI.Scripts
{
    /// <summary>
    /// Plays an animator state as a coroutine on layer 0, so a caller can wait for it to end.
    /// </summary>
    public static class AnimatorExtensions
    {
        private const int LAYER = 0;
        private const float FINISH_TIME = 1f;

        /// <summary>
        /// Ends when the state has played once through or the animator has moved on from it. An
        /// animator that is not running cannot play, so it ends at once.
        /// </summary>
        public static IEnumerator PlayAsync(this Animator animator, string stateName)
        {
            return animator.PlayAsync(stateName, CancellationToken.None);
        }

        /// <summary>
        /// As PlayAsync, ending early once the token is cancelled.
        /// </summary>
        public static IEnumerator PlayAsync(this Animator animator, string stateName, CancellationToken cancel)
        {
            animator.Play(stateName, LAYER);
            if (!animator.isActiveAndEnabled)
            {
                yield break;
            }
            // The state is entered on the animator's next update.
            yield return null;
            while (animator.isActiveAndEnabled && !cancel.IsCancellationRequested)
            {
                var state = animator.GetCurrentAnimatorStateInfo(LAYER);
                if (!state.IsName(stateName) || state.normalizedTime >= FINISH_TIME)
                {
                    yield break;
                }
                yield return null;
            }
        }

        /// <summary>
        /// Ends when the state's normalized time reaches the end of its first loop.
        /// </summary>
        public static IEnumerator PlayAsyncByNormalizedTime(this Animator animator, string stateName)
        {
            animator.Play(stateName, LAYER);
            while (animator.isActiveAndEnabled)
            {
                var state = animator.GetCurrentAnimatorStateInfo(LAYER);
                if (state.IsName(stateName) && state.normalizedTime >= FINISH_TIME)
                {
                    yield break;
                }
                yield return null;
            }
        }

        public static bool IsInState(this Animator animator, string stateName)
        {
            return animator.GetCurrentAnimatorStateInfo(LAYER).IsName(stateName);
        }
    }
}
