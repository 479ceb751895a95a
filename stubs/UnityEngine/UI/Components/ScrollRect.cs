// Stand-in for Unity's UI (UnityEngine.UI): ScrollRect, which moves its content inside a view by
// drags (sent through ExecuteEvents), by its normalized position, and by inertia after a drag.
// Positions are in the view's local units; there is no screen, so pointer positions are taken as
// local positions.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public enum MovementType
        {
            Unrestricted,
            Elastic,
            Clamped
        }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        [SerializeField] private RectTransform _content;
        [SerializeField] private RectTransform _viewport;
        [SerializeField] private bool _horizontal = true;
        [SerializeField] private bool _vertical = true;
        [SerializeField] private MovementType _movementType = MovementType.Elastic;
        [SerializeField] private bool _inertia = true;
        [SerializeField] private float _decelerationRate = 0.135f;
        [SerializeField] private Scrollbar _verticalScrollbar;
        [SerializeField] private ScrollRectEvent _onValueChanged = new ScrollRectEvent();

        // Where the content was when the current drag began; subclasses read it.
        protected Vector2 m_ContentStartPosition = Vector2.zero;

        private Vector2 _pointerStartPosition = Vector2.zero;
        private Vector2 _velocity;
        private bool _dragging;
        private Vector2 _prevPosition;
        private bool _hasPrevPosition;

        public RectTransform content
        {
            get { return _content; }
            set { _content = value; }
        }

        public bool horizontal
        {
            get { return _horizontal; }
            set { _horizontal = value; }
        }

        public bool vertical
        {
            get { return _vertical; }
            set { _vertical = value; }
        }

        public MovementType movementType
        {
            get { return _movementType; }
            set { _movementType = value; }
        }

        public bool inertia
        {
            get { return _inertia; }
            set { _inertia = value; }
        }

        public Scrollbar verticalScrollbar
        {
            get { return _verticalScrollbar; }
            set { _verticalScrollbar = value; }
        }

        public ScrollRectEvent onValueChanged
        {
            get { return _onValueChanged; }
            set { _onValueChanged = value; }
        }

        public Vector2 velocity
        {
            get { return _velocity; }
            set { _velocity = value; }
        }

        protected RectTransform viewRect
        {
            get { return _viewport != null ? _viewport : transform as RectTransform; }
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set
            {
                SetNormalizedPosition(value.x, 0);
                SetNormalizedPosition(value.y, 1);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { return GetNormalizedPosition(0); }
            set { SetNormalizedPosition(value, 0); }
        }

        /// <summary>
        /// 1 is the top of the content, 0 the bottom.
        /// </summary>
        public float verticalNormalizedPosition
        {
            get { return GetNormalizedPosition(1); }
            set { SetNormalizedPosition(value, 1); }
        }

        public void StopMovement()
        {
            _velocity = Vector2.zero;
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            _velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || _content == null)
            {
                return;
            }
            _pointerStartPosition = eventData.position;
            m_ContentStartPosition = _content.anchoredPosition;
            _dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!_dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive())
            {
                return;
            }
            var position = m_ContentStartPosition + (eventData.position - _pointerStartPosition);
            var offset = CalculateOffset(position - _content.anchoredPosition);
            // This stub lets Elastic content follow the pointer all the way past the view and
            // leaves the return to LateUpdate, while Unity pulls dragged Elastic content past the
            // view only part of the way, rubber-band style.
            if (_movementType == MovementType.Clamped)
            {
                position += offset;
            }
            SetContentAnchoredPosition(position);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            _dragging = false;
        }

        /// <summary>
        /// Applies inertia after a drag, brings elastic content back inside the view, measures the
        /// drag velocity, and raises onValueChanged when the content has moved.
        /// </summary>
        protected virtual void LateUpdate()
        {
            if (_content == null)
            {
                return;
            }
            var deltaTime = Time.unscaledDeltaTime;
            if (!_dragging && deltaTime > 0f)
            {
                var offset = CalculateOffset(Vector2.zero);
                var position = _content.anchoredPosition;
                if (_movementType != MovementType.Unrestricted && offset != Vector2.zero)
                {
                    // Plain stand-in: content outside the view goes straight back.
                    _velocity = Vector2.zero;
                    SetContentAnchoredPosition(position + offset);
                }
                else if (_inertia && _velocity != Vector2.zero)
                {
                    _velocity *= Mathf.Pow(_decelerationRate, deltaTime);
                    // Unity zeroes each axis of the velocity on its own once that axis falls below
                    // 1. Here both axes stop only when the whole vector's length is below 1, so a
                    // velocity of (0.5, 50) keeps its x part.
                    if (_velocity.sqrMagnitude < 1f)
                    {
                        _velocity = Vector2.zero;
                    }
                    position += _velocity * deltaTime;
                    if (_movementType == MovementType.Clamped)
                    {
                        position += CalculateOffset(position - _content.anchoredPosition);
                    }
                    SetContentAnchoredPosition(position);
                }
                else
                {
                    _velocity = Vector2.zero;
                }
            }
            if (_dragging && _inertia && deltaTime > 0f && _hasPrevPosition)
            {
                var newVelocity = (_content.anchoredPosition - _prevPosition) / deltaTime;
                _velocity = Vector2.Lerp(_velocity, newVelocity, deltaTime * 10f);
            }
            // Unity also raises onValueChanged when the view's or the content's bounds change
            // while the content stands still. This stub raises it only when the content has moved.
            if (_hasPrevPosition && _content.anchoredPosition != _prevPosition)
            {
                if (_verticalScrollbar != null)
                {
                    _verticalScrollbar.SetValueWithoutNotify(verticalNormalizedPosition);
                }
                _onValueChanged.Invoke(normalizedPosition);
            }
            _prevPosition = _content.anchoredPosition;
            _hasPrevPosition = true;
        }

        private void SetContentAnchoredPosition(Vector2 position)
        {
            if (!_horizontal)
            {
                position.x = _content.anchoredPosition.x;
            }
            if (!_vertical)
            {
                position.y = _content.anchoredPosition.y;
            }
            _content.anchoredPosition = position;
        }

        /// <summary>
        /// Lower and upper edge of a rect along an axis, in the view's local space (the view's
        /// pivot is the origin). The content's pivot sits at its anchor reference point plus its
        /// anchored position.
        /// </summary>
        private void GetBounds(int axis, out float viewMin, out float viewMax, out float contentMin, out float contentMax)
        {
            var view = viewRect;
            var viewSize = view.rect.size[axis];
            viewMin = -view.pivot[axis] * viewSize;
            viewMax = viewMin + viewSize;

            var contentSize = _content.rect.size[axis];
            var anchor = Mathf.Lerp(_content.anchorMin[axis], _content.anchorMax[axis], _content.pivot[axis]);
            var pivotPosition = viewMin + anchor * viewSize + _content.anchoredPosition[axis];
            contentMin = pivotPosition - _content.pivot[axis] * contentSize;
            contentMax = contentMin + contentSize;
        }

        private float GetNormalizedPosition(int axis)
        {
            if (_content == null || viewRect == null)
            {
                return 0f;
            }
            EnsureLayoutHasRebuilt();
            float viewMin, viewMax, contentMin, contentMax;
            GetBounds(axis, out viewMin, out viewMax, out contentMin, out contentMax);
            var hidden = (contentMax - contentMin) - (viewMax - viewMin);
            // Unity first widens content smaller than the view to the view's size, so it gives 0
            // or 1 for such content too. Here hidden is negative for such content, and the ratio
            // below is not kept to that.
            if (Mathf.Approximately(hidden, 0f))
            {
                return viewMin > contentMin + 0.001f ? 1f : 0f;
            }
            return (viewMin - contentMin) / hidden;
        }

        private void SetNormalizedPosition(float value, int axis)
        {
            if (_content == null || viewRect == null)
            {
                return;
            }
            EnsureLayoutHasRebuilt();
            float viewMin, viewMax, contentMin, contentMax;
            GetBounds(axis, out viewMin, out viewMax, out contentMin, out contentMax);
            var hidden = (contentMax - contentMin) - (viewMax - viewMin);
            var wantedMin = viewMin - value * hidden;
            var position = _content.anchoredPosition;
            position[axis] += wantedMin - contentMin;
            if (Mathf.Abs(position[axis] - _content.anchoredPosition[axis]) > 0.01f)
            {
                _content.anchoredPosition = position;
                _velocity[axis] = 0f;
            }
        }

        /// <summary>
        /// How far the content, moved by delta, would have to move back to cover the view.
        /// </summary>
        private Vector2 CalculateOffset(Vector2 delta)
        {
            var offset = Vector2.zero;
            if (_movementType == MovementType.Unrestricted || _content == null || viewRect == null)
            {
                return offset;
            }
            for (var axis = 0; axis < 2; axis++)
            {
                if ((axis == 0 && !_horizontal) || (axis == 1 && !_vertical))
                {
                    continue;
                }
                float viewMin, viewMax, contentMin, contentMax;
                GetBounds(axis, out viewMin, out viewMax, out contentMin, out contentMax);
                contentMin += delta[axis];
                contentMax += delta[axis];
                // Unity treats such content as view-sized around the content's own pivot. Its
                // result matches this one only when that pivot lies on the left edge for x or on
                // the top edge for y.
                if (contentMax - contentMin < viewMax - viewMin)
                {
                    // Content smaller than the view keeps to the view's top or left edge.
                    offset[axis] = axis == 0 ? viewMin - contentMin : viewMax - contentMax;
                }
                else if (contentMin > viewMin)
                {
                    offset[axis] = viewMin - contentMin;
                }
                else if (contentMax < viewMax)
                {
                    offset[axis] = viewMax - contentMax;
                }
            }
            return offset;
        }

        private void EnsureLayoutHasRebuilt()
        {
            // Lays out content whose children changed since the last rebuild, as Unity does before
            // it reads the content's bounds.
            LayoutRebuilder.RebuildPending(_content);
        }
    }
}
