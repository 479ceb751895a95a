using UnityEngine;

namespace BattleStage.Scripts.Components.Camera.ZoomAnimation
{
    public class Constant
    {
        public Constant()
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
            // Mathf.Lerp clamps t to the 0 to 1 range, so progress outside it holds at the ends.
            return Mathf.Lerp(initialZoomAmount, targetZoomAmount, t);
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
            return Vector3.Lerp(initialPosition, targetPosition, t);
        }
    }
}
