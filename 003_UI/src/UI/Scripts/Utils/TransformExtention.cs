/*
 * Destroys a transform's direct children. It also finds a child by name, falling back to any
 * descendant whose trimmed name matches and logging an error in that case.
 */
using System.Linq;
using UnityEngine;

namespace UI.Scripts.Utils
{
    public static class TransformExtention
    {
        public static void DestroyChildren(this Transform transform)
        {
            foreach (Transform child in transform)
            {
                // Destroy takes effect at the end of the frame, so the children still exist during
                // this frame.
                UnityEngine.Object.Destroy(child.gameObject);
            }
        }
        
        public static Transform FindWithTrim(this Transform transform, string childName)
        {
            // Trimなしで見つかった場合は、それを返す
            var result = transform.Find(childName);

            if (result != null)
            {
                return result;
            }

            // 見つからなかったらTrimして探す
            var childTransforms = transform.GetComponentsInChildren<Transform>();
            result = childTransforms.FirstOrDefault(x => x.name.Trim().Equals(childName));
            if (result != null)
            {
                Debug.LogErrorFormat("プレハブの名前の前後に余分なスペースが付いています: parent = {0}, search = {1}", transform.name, childName);
            }

            return result;
        }
    }
}
