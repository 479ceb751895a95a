using UnityEngine;

namespace BattleStage.Scripts.Components.Camera.ZoomAnimation
{
    /// <summary>
    /// 始まりが遅い補完アニメーション
    /// </summary>
    public class EaseIn
    {
        /// <summary>
        /// The sixth power keeps movement tiny early on: at t 0.5 only about 1.6 percent of the
        /// distance is covered.
        /// </summary>
        private const int Coefficient = 6;
        
        public EaseIn()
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
            // Both overloads use the same exponent, so the zoom amount and the offset stay in
            // step.
            var parabola = Mathf.Pow(t, Coefficient);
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
            var parabola = Mathf.Pow(t, Coefficient);
            return Vector3.Lerp(initialPosition, targetPosition, parabola);
        }
    }
}
