// Stand-in for Unity's UI (UnityEngine.UI): LayoutGroup, the base of the components that place
// their children. Children are placed from the group's top-left corner; there is no canvas update
// here, so a group lays out when enabled, when its set of active children changes (checked each
// frame), and when LayoutRebuilder asks.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour
    {
        private readonly List<RectTransform> _laidOutChildren = new List<RectTransform>();

        protected RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        /// <summary>
        /// The active children that take part in the layout, in sibling order.
        /// </summary>
        protected List<RectTransform> rectChildren
        {
            get
            {
                var children = new List<RectTransform>();
                var parent = transform;
                for (var i = 0; i < parent.childCount; i++)
                {
                    var child = parent.GetChild(i) as RectTransform;
                    if (child != null && child.gameObject.activeInHierarchy)
                    {
                        children.Add(child);
                    }
                }
                return children;
            }
        }

        public abstract void SetLayoutHorizontal();

        public abstract void SetLayoutVertical();

        /// <summary>
        /// The size the children need along an axis (0 width, 1 height), read by ContentSizeFitter.
        /// </summary>
        public abstract float GetPreferredSize(int axis);

        protected override void OnEnable()
        {
            base.OnEnable();
            LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
        }

        protected virtual void LateUpdate()
        {
            if (ChildrenChanged())
            {
                LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
            }
        }

        internal bool ChildrenChanged()
        {
            var children = rectChildren;
            if (children.Count != _laidOutChildren.Count)
            {
                return true;
            }
            for (var i = 0; i < children.Count; i++)
            {
                if (children[i] != _laidOutChildren[i])
                {
                    return true;
                }
            }
            return false;
        }

        internal void Layout()
        {
            SetLayoutHorizontal();
            SetLayoutVertical();
            _laidOutChildren.Clear();
            _laidOutChildren.AddRange(rectChildren);
        }

        /// <summary>
        /// Places a child along one axis at a distance from the group's left (x) or top (y) edge,
        /// anchoring it to the top-left corner as Unity's layout groups do.
        /// </summary>
        protected void SetChildAlongAxis(RectTransform child, int axis, float pos, float size)
        {
            var anchorMin = child.anchorMin;
            var anchorMax = child.anchorMax;
            anchorMin[axis] = axis == 0 ? 0f : 1f;
            anchorMax[axis] = anchorMin[axis];
            child.anchorMin = anchorMin;
            child.anchorMax = anchorMax;

            var sizeDelta = child.sizeDelta;
            sizeDelta[axis] = size;
            child.sizeDelta = sizeDelta;

            var anchoredPosition = child.anchoredPosition;
            anchoredPosition[axis] = axis == 0
                ? pos + size * child.pivot[axis]
                : -pos - size * (1f - child.pivot[axis]);
            child.anchoredPosition = anchoredPosition;
        }
    }
}
