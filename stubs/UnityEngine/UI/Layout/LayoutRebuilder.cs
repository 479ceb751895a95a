// Stand-in for Unity's UI (UnityEngine.UI): LayoutRebuilder, which lays out a rect and everything
// under it. There is no canvas update here, so a rebuild asked for is done at once.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class LayoutRebuilder
    {
        public static void MarkLayoutForRebuild(RectTransform rect)
        {
            ForceRebuildLayoutImmediate(rect);
        }

        /// <summary>
        /// Lays out the deepest rects first, so that a group places children whose own size is
        /// already fitted, then fits its own size to them.
        /// </summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            if (layoutRoot == null || !layoutRoot.gameObject.activeInHierarchy)
            {
                return;
            }
            for (var i = 0; i < layoutRoot.childCount; i++)
            {
                ForceRebuildLayoutImmediate(layoutRoot.GetChild(i) as RectTransform);
            }
            foreach (var group in layoutRoot.GetComponents<LayoutGroup>())
            {
                if (group.isActiveAndEnabled)
                {
                    group.Layout();
                }
            }
            foreach (var fitter in layoutRoot.GetComponents<ContentSizeFitter>())
            {
                if (fitter.isActiveAndEnabled)
                {
                    fitter.Fit();
                }
            }
        }

        /// <summary>
        /// Rebuilds the rect's layout if a group on it got or lost children since it last laid
        /// out; read before a ScrollRect measures its content.
        /// </summary>
        internal static void RebuildPending(RectTransform rect)
        {
            if (rect == null)
            {
                return;
            }
            var groups = new List<LayoutGroup>(rect.GetComponents<LayoutGroup>());
            if (groups.Exists(g => g.isActiveAndEnabled && g.ChildrenChanged()))
            {
                ForceRebuildLayoutImmediate(rect);
            }
        }
    }
}
