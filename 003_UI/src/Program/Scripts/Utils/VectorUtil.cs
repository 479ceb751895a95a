/*
 * Right-triangle helpers that take a height or distance and an angle in degrees; the
 * Vector3/Quaternion overloads read position.y or position.z and the rotation's X Euler angle.
 */
using System;
using UnityEngine;

namespace Program.Scripts.Utils
{
    public class VectorUtil
    {
        public static float GetHypotenuse(float height, float angle)
        {
            var radian = Math.PI * angle / 180;
            // Example: height 10 at 30 degrees gives 10 / 0.5 = 20.
            return (float) (height / Math.Sin(radian));
        }

        public static float GetHypotenuse(Vector3 position, Quaternion rotation)
        {
            return GetHypotenuse(position.y, rotation.eulerAngles.x);
        }

        public static float GetBase(float height, float angle)
        {
            var radian = Math.PI * angle / 180;
            // Example: height 10 at 45 degrees gives 10 / 1 = 10.
            return (float) (height / Math.Tan(radian));
        }

        public static float GetBase(Vector3 position, Quaternion rotation)
        {
            return GetBase(position.y, rotation.eulerAngles.x);
        }

        public static float GetHeight(Vector3 position, Quaternion rotation)
        {
            return GetHeight(position.z, rotation.eulerAngles.x);
        }

        public static float GetHeight(float distance, float angle)
        {
            var radian = Math.PI * angle / 180;
            return (float) (distance * Math.Tan(radian));
        }
    }
}
