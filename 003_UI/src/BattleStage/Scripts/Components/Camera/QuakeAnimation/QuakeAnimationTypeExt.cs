/*
 * Turns a quake animation type and a frame number into a signed shake offset. Interpolation first
 * derives a direction from a sine stepped by a fixed angle per frame. It then scales that
 * direction by a magnitude from QuakeAnimationHelper, which is either constant, growing from
 * initial to target, or shrinking from target to initial.
 */
using System;
using UnityEngine;

namespace BattleStage.Scripts.Components.Camera.QuakeAnimation
{
    internal static class QuakeAnimationTypeExt
    {
        private const int THREE_POINT_STATE_DEGREE = 90;
        private const int FIVE_POINT_STATE_DEGREE = 45;

        /// <summary>
        /// アニメーション補間をする
        /// </summary>
        /// <param name="type">補間の方法</param>
        /// <param name="initialQuakeAmount">初期振動量</param>
        /// <param name="targetQuakeAmount">目的振動量</param>
        /// <param name="currentFrameCount">現在フレームカウント</param>
        /// <param name="maxFrameCount">最大フレームカウント</param>
        /// <returns></returns>
        public static float Interpolation(this QuakeAnimationType type, float initialQuakeAmount, float targetQuakeAmount, int currentFrameCount, int maxFrameCount)
        {
            var vector = CaluclateVector(type, currentFrameCount);
            switch (type)
            {
                case QuakeAnimationType.Constant:
                    return QuakeAnimationHelper.Constant(targetQuakeAmount, vector);
                // The EaseOut magnitude runs from initial at frame 0 to target at maxFrameCount,
                // and because Lerp clamps, later frames stay at target. With initial 0, target 10
                // and max 10, frame 1 gives 1 × sin 90° = 1.
                case QuakeAnimationType.EaseOut:
                    return QuakeAnimationHelper.EaseOut(initialQuakeAmount, targetQuakeAmount, currentFrameCount, maxFrameCount, vector);
                // EaseIn runs the other way, so frame 1 of the same case gives 9 × 1 = 9, falling
                // to initial at maxFrameCount.
                case QuakeAnimationType.EaseIn:
                    return QuakeAnimationHelper.EaseIn(initialQuakeAmount, targetQuakeAmount, currentFrameCount, maxFrameCount, vector);
                case QuakeAnimationType.FiveConstant:
                    return QuakeAnimationHelper.Constant(targetQuakeAmount, vector);
                case QuakeAnimationType.FiveEaseOut:
                    return QuakeAnimationHelper.EaseOut(initialQuakeAmount, targetQuakeAmount, currentFrameCount, maxFrameCount, vector);
                case QuakeAnimationType.FiveEaseIn:
                    return QuakeAnimationHelper.EaseIn(initialQuakeAmount, targetQuakeAmount, currentFrameCount, maxFrameCount, vector);
                default:
                    throw new ArgumentOutOfRangeException(type.ToString(), type, null);
            }
        }

        /// <summary>
        /// 振動の方向を算出する
        /// </summary>
        private static float CaluclateVector(QuakeAnimationType type, int currentFrameCount)
        {
            switch (type)
            {
                case QuakeAnimationType.Constant:
                case QuakeAnimationType.EaseOut:
                case QuakeAnimationType.EaseIn:
                    // At 90° per frame the direction cycles 0, 1, 0, -1 every four frames, so even
                    // frames give roughly zero offset.
                    return Mathf.Sin(THREE_POINT_STATE_DEGREE * currentFrameCount * Mathf.Deg2Rad);
                case QuakeAnimationType.FiveConstant:
                case QuakeAnimationType.FiveEaseOut:
                case QuakeAnimationType.FiveEaseIn:
                    // At 45° per frame it cycles through 0, 0.707, 1, 0.707, 0, -0.707, -1, -0.707
                    // over eight frames.
                    return Mathf.Sin(FIVE_POINT_STATE_DEGREE * currentFrameCount * Mathf.Deg2Rad);
                default:
                    throw new ArgumentOutOfRangeException(type.ToString(), type, null);
            }
        }
    }
}
