/*
 * Right-triangle helpers for camera placement, with angles given in degrees.
 */
using System;
using UnityEngine;

namespace BattleStage.Scripts.Components.Camera
{
    /// <summary>
    /// 座標や高さ、回転の角度をいい感じに算出し伝える
    /// </summary>
    public class VectorUtility
    {
        public VectorUtility()
        {
        }

        public static float GetHypotenuse(float height, float angle)
        {
            var theta = Math.PI * angle / 180;

            // Height 10 at 30° gives 10 / 0.5 = 20; at 0° the double division yields infinity
            // rather than throwing.
            return (float) (height / Math.Sin(theta));
        }

        public static float GetHypotenuse(Vector3 position, Quaternion rotation)
        {
            var hypotenuse = GetHypotenuse(position.y, rotation.eulerAngles.x);
            return hypotenuse;
        }

        public static float GetHeight(Vector3 position, Quaternion rotation)
        {
            var height = GetHeight(position.z, rotation.eulerAngles.x);
            return height;
        }

        public static float GetHeight(float distance, float angle)
        {
            var theta = Math.PI * angle / 180;

            // Distance 10 at 45° gives 10. The Vector3 overload takes the distance from z and the
            // angle from the Euler x rotation.
            return (float) (distance * Math.Tan(theta));
        }
    }
}
