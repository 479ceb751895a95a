// Stand-in for the Unity engine (UnityEngine): RectTransform, a Transform laid out as a rectangle inside its
// parent's rectangle (anchors, pivot, size). Layout is computed when asked; nothing is drawn.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Anchors, pivot, size delta and anchored position live in fields. Each of their setters
    /// recomputes the local position from them, and a direct local-position write recomputes the
    /// anchored position instead. The _syncing flag keeps these two paths from feeding back into
    /// each other.
    /// </summary>
    public sealed class RectTransform : Transform
    {
        public enum Axis
        {
            Horizontal,
            Vertical
        }

        private Vector2 _anchorMin = new Vector2(0.5f, 0.5f);
        private Vector2 _anchorMax = new Vector2(0.5f, 0.5f);
        private Vector2 _anchoredPosition;
        private Vector2 _sizeDelta = new Vector2(100f, 100f);
        private Vector2 _pivot = new Vector2(0.5f, 0.5f);
        private bool _syncing;

        public Vector2 anchorMin
        {
            get { return _anchorMin; }
            set { _anchorMin = value; PlaceFromAnchored(); }
        }

        public Vector2 anchorMax
        {
            get { return _anchorMax; }
            set { _anchorMax = value; PlaceFromAnchored(); }
        }

        public Vector2 pivot
        {
            get { return _pivot; }
            set { _pivot = value; PlaceFromAnchored(); }
        }

        public Vector2 sizeDelta
        {
            get { return _sizeDelta; }
            set { _sizeDelta = value; PlaceFromAnchored(); }
        }

        public Vector2 anchoredPosition
        {
            get { return _anchoredPosition; }
            set { _anchoredPosition = value; PlaceFromAnchored(); }
        }

        public Vector2 offsetMin
        {
            get { return _anchoredPosition - Vector2.Scale(_sizeDelta, _pivot); }
            set
            {
                var offset = value - offsetMin;
                _sizeDelta -= offset;
                _anchoredPosition += Vector2.Scale(offset, Vector2.one - _pivot);
                PlaceFromAnchored();
            }
        }

        public Vector2 offsetMax
        {
            get { return _anchoredPosition + Vector2.Scale(_sizeDelta, Vector2.one - _pivot); }
            set
            {
                var offset = value - offsetMax;
                _sizeDelta += offset;
                _anchoredPosition += Vector2.Scale(offset, _pivot);
                PlaceFromAnchored();
            }
        }

        public Rect rect
        {
            get
            {
                var size = ScreenCanvasSize();
                if (size == null)
                {
                    size = Vector2.Scale(ParentSize(), _anchorMax - _anchorMin) + _sizeDelta;
                }
                var s = size.Value;
                return new Rect(-_pivot.x * s.x, -_pivot.y * s.y, s.x, s.y);
            }
        }

        // A root canvas drawn on the screen covers the screen, as Unity sizes it.
        private Vector2? ScreenCanvasSize()
        {
            if (gameObject == null)
            {
                return null;
            }
            var canvas = gameObject.GetComponent<Canvas>();
            if (canvas == null || canvas.renderMode == RenderMode.WorldSpace || !canvas.isRootCanvas)
            {
                return null;
            }
            var scale = canvas.scaleFactor > 0f ? canvas.scaleFactor : 1f;
            return new Vector2(Screen.width / scale, Screen.height / scale);
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            var i = (int)axis;
            var s = _sizeDelta;
            s[i] = size - ParentSize()[i] * (_anchorMax[i] - _anchorMin[i]);
            sizeDelta = s;
        }

        /// <summary>
        /// A null array throws here, and an array shorter than four throws on indexing. Unity
        /// instead logs an error and returns without filling anything.
        /// </summary>
        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            var r = rect;
            fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0f);
            fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0f);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
            fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0f);
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            GetLocalCorners(fourCornersArray);
            for (var i = 0; i < 4; i++)
            {
                fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
            }
        }

        private Vector2 ParentSize()
        {
            var p = parent as RectTransform;
            return p != null ? p.rect.size : Vector2.zero;
        }

        // The point of the parent's rect the anchors and pivot refer to.
        private Vector2 AnchorReference()
        {
            var p = parent as RectTransform;
            if (p == null)
            {
                return Vector2.zero;
            }
            var r = p.rect;
            var a = new Vector2(Mathf.LerpUnclamped(_anchorMin.x, _anchorMax.x, _pivot.x), Mathf.LerpUnclamped(_anchorMin.y, _anchorMax.y, _pivot.y));
            return r.min + Vector2.Scale(a, r.size);
        }

        private void PlaceFromAnchored()
        {
            _syncing = true;
            var r = AnchorReference() + _anchoredPosition;
            localPosition = new Vector3(r.x, r.y, localPosition.z);
            _syncing = false;
        }

        internal override void OnLocalChanged()
        {
            if (!_syncing)
            {
                _anchoredPosition = (Vector2)localPosition - AnchorReference();
            }
        }

        internal override void CopyPlacement(Transform source)
        {
            base.CopyPlacement(source);
            var r = source as RectTransform;
            if (r != null)
            {
                _anchorMin = r._anchorMin;
                _anchorMax = r._anchorMax;
                _anchoredPosition = r._anchoredPosition;
                _sizeDelta = r._sizeDelta;
                _pivot = r._pivot;
            }
        }

        // Local layout values stay when the parent changes; the local position follows them.
        internal override void OnParentChanged()
        {
            PlaceFromAnchored();
        }
    }
}
