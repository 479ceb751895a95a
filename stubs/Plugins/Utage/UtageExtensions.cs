// Stand-in for the Utage adventure engine's extension helpers (namespace UtageExtensions): the ones
// the game's scripts call, on strings, transforms and graphics.
using UnityEngine;
using UnityEngine.UI;

namespace UtageExtensions
{
    public static class UtageExtensions
    {
        public static bool IsNullOrEmpty(string str)
        {
            return string.IsNullOrEmpty(str);
        }

        // Puts the child under the parent, keeping its local layout (as a freshly made child has).
        public static GameObject AddChild(this Transform parent, GameObject child)
        {
            child.transform.SetParent(parent, false);
            return child;
        }

        public static void DestroyChildren(this Transform parent)
        {
            var children = new GameObject[parent.childCount];
            for (int i = 0; i < children.Length; i++)
            {
                children[i] = parent.GetChild(i).gameObject;
            }
            // Detached first so the parent reads as empty at once, as Destroy only acts at frame end.
            foreach (var child in children)
            {
                child.transform.SetParent(null);
                Object.Destroy(child);
            }
        }

        public static void SetAlpha(this Graphic graphic, float alpha)
        {
            Color color = graphic.color;
            color.a = alpha;
            graphic.color = color;
        }
    }
}
