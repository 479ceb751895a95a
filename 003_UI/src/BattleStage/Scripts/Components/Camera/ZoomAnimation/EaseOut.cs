/*
 * Cubic ease-out for zoom amounts and positions, where progress rises quickly at first and slows
 * near the end.
 */
using UnityEngine;

namespace BattleStage.Scripts.Components.Camera.ZoomAnimation
{
    /// <summary>
    /// 終わりが遅い補完アニメーション
    /// </summary>
    public class EaseOut
    {
        private const int Coefficient = 2;
        
        public EaseOut()
        {
        }

        /// <summary>
        /// 補間
        /// </summary>
        /// <param name="initialZoomAmount">初期値</param>
        /// <param name="targetZoomAmount">目的値</param>
        /// <param name="t">進捗度合いの値</param>
        /// <returns></returns>
        public static float Interpolation(float initialZoomAmount, float targetZoomAmount, float t)
        {
            // With Coefficient 2 this is 1 + (t − 1)³, so t = 0 gives 0, t = 1 gives 1 and t = 0.5
            // gives 1 − 0.125 = 0.875. Lerp clamps, so any t outside 0 to 1 stays at the ends.
            var parabola = 1 + (t - 1) * Mathf.Pow(t - 1, Coefficient);
            return Mathf.Lerp(initialZoomAmount, targetZoomAmount, parabola);
        }

        /// <summary>
        /// 補間
        /// </summary>
        /// <param name="initialPosition">初期位置</param>
        /// <param name="targetPosition">目的位置</param>
        /// <param name="t">進捗度合いの値</param>
        /// <returns></returns>
        public static Vector3 Interpolation(Vector3 initialPosition, Vector3 targetPosition, float t)
        {
            var parabola = 1 + (t - 1) * Mathf.Pow(t - 1, Coefficient);
            return Vector3.Lerp(initialPosition, targetPosition, parabola);
        }
    }
}
