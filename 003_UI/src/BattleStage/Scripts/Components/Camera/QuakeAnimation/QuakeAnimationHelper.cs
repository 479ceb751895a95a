using UnityEngine;

namespace BattleStage.Scripts.Components.Camera.QuakeAnimation
{
    /// <summary>
    /// 振動の補間を行う
    /// </summary>
    public static class QuakeAnimationHelper
    {
        /// <summary>
        /// 定数
        /// </summary>
        /// <param name="targetQuakeAmount">振動量</param>
        /// <param name="vector">振動の向き</param>
        /// <returns></returns>
        public static float Constant(float targetQuakeAmount, float vector)
        {
            // Amplitude does not change over time here; only the sign and size of the direction
            // value make it oscillate.
            var result = targetQuakeAmount * vector;
            return result;
        }
    
        /// <summary>
        /// イーズイン
        /// </summary>
        /// <param name="initialQuakeAmount">初期振動量</param>
        /// <param name="targetQuakeAmount">目的振動量</param>
        /// <param name="currentFrameCount">現在フレームカウント</param>
        /// <param name="maxFrameCount">最大フレームカウント</param>
        /// <param name="vector">振動の向き</param>
        /// <returns></returns>
        public static float EaseIn(float initialQuakeAmount, float targetQuakeAmount, int currentFrameCount, int maxFrameCount, float vector)
        {
            // The progress is reversed, so at frame 0 the lerp gives the target amount and at the
            // last frame the initial amount. For max 10 and frame 3, t is 0.7.
            var remainingFrameCount = maxFrameCount - currentFrameCount;   // 見えにくい計算順序になっているのでわざと省いている
            var result = Mathf.Lerp(initialQuakeAmount, targetQuakeAmount, (float) remainingFrameCount / maxFrameCount) * vector;
            return result;
        }

        /// <summary>
        /// イーズアウト
        /// </summary>
        /// <param name="initialQuakeAmount">初期振動量</param>
        /// <param name="targetQuakeAmount">目的振動量</param>
        /// <param name="currentFrameCount">現在フレームカウント</param>
        /// <param name="maxFrameCount">最大フレームカウント</param>
        /// <param name="vector">振動の向き</param>
        /// <returns></returns>
        public static float EaseOut(float initialQuakeAmount, float targetQuakeAmount, int currentFrameCount, int maxFrameCount, float vector)
        {
            // The amount moves from initial to target as frames advance. For frame 5 of 10 it sits
            // halfway.
            var result = Mathf.Lerp(initialQuakeAmount, targetQuakeAmount, (float) currentFrameCount / maxFrameCount) * vector;
            return result;
        }
    }
}
