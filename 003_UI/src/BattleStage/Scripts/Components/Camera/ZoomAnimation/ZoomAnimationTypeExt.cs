/*
 * Maps a ZoomAnimationType to one of three easing curves and applies it, either to a float zoom
 * amount or to a Vector3 position offset. Both overloads repeat the same dispatch, so a new type
 * needs a case in each. Unknown values throw.
 */
using System;
using UnityEngine;

namespace BattleStage.Scripts.Components.Camera.ZoomAnimation
{
    /// <summary>
    /// カメラの動作速度を補間する
    /// </summary>
    internal static class ZoomAnimationTypeExt
    {
        /// <summary>
        /// アニメーション補間をする
        /// カメラの移動に利用する
        /// </summary>
        /// <param name="type">補間の仕方</param>
        /// <param name="initialZoomAmount">初期値</param>
        /// <param name="targetZoomAmount">目的値</param>
        /// <param name="t">進捗度合い</param>
        /// <returns></returns>
        public static float Interpolation(this ZoomAnimationType type, float initialZoomAmount, float targetZoomAmount, float t)
        {
            // At t = 0.5 the three cases cover 50%, about 1.6% (0.5⁶) and 87.5% of the distance.
            switch (type)
            {
                case ZoomAnimationType.Constant:
                    return Constant.Interpolation(initialZoomAmount, targetZoomAmount, t);
                case ZoomAnimationType.EaseIn:
                    return EaseIn.Interpolation(initialZoomAmount, targetZoomAmount, t);
                case ZoomAnimationType.EaseOut:
                    return EaseOut.Interpolation(initialZoomAmount, targetZoomAmount, t);
                default:
                    throw new ArgumentOutOfRangeException(type.ToString(), type, null); 
            }
        }

        /// <summary>
        /// アニメーション補間をする
        /// カメラのオフセット調整に利用する
        /// </summary>
        /// <param name="type">補間の仕方</param>
        /// <param name="initialPosition">初期位置</param>
        /// <param name="targetPosition">目的位置</param>
        /// <param name="t">進捗度合い</param>
        /// <returns></returns>
        public static Vector3 Interpolation(this ZoomAnimationType type, Vector3 initialPosition, Vector3 targetPosition, float t)
        {
            // Each component follows the same curve, so for the same t a position moves as far
            // along its path as a zoom amount does.
            switch (type)
            {
                case ZoomAnimationType.Constant:
                    return Constant.Interpolation(initialPosition, targetPosition, t);
                case ZoomAnimationType.EaseIn:
                    return EaseIn.Interpolation(initialPosition, targetPosition, t);
                case ZoomAnimationType.EaseOut:
                    return EaseOut.Interpolation(initialPosition, targetPosition, t);
                default:
                    throw new ArgumentOutOfRangeException(type.ToString(), type, null);
            }
        }
    }
}
