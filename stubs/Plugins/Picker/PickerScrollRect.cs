// Stand-in for the Picker plug-in (namespace Picker): a scroll rect that snaps to one item of its
// content and reports the item it settles on. Items are the PickerItem children of the content; the
// selected one is the item nearest the content's scroll position along the layout axis. Nothing is
// drawn; positions are the engine stand-in's transforms.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Picker
{
    public class PickerScrollRect : ScrollRect
    {
        [Serializable]
        public class SelectItemEvent : UnityEvent<GameObject>
        {
        }

        public RectTransform.Axis layout = RectTransform.Axis.Vertical;
        public int initialPositionItemIndex;
        public SelectItemEvent onSelectItem = new SelectItemEvent();

        // Release speed (units a second) above which a drag keeps sliding instead of snapping.
        [SerializeField]
        private float _slipVelocity = 100f;
        // How fast an animated scroll closes the gap, a fraction a second.
        [SerializeField]
        private float _scrollSpeed = 10f;

        protected bool m_dragging;
        protected bool m_slip;
        protected float m_stopAutoScroll;
        protected Vector2 beforeScrollPosition;

        private PickerItem _selected;
        private PickerItem _scrollTarget;
        private bool _notifiedOnce;

        public PickerLayoutGroup pickerLayoutGroup
        {
            get { return content != null ? content.GetComponent<PickerLayoutGroup>() : null; }
        }

        public virtual PickerItem selectedPickerItem
        {
            get { return _selected; }
        }

        public PickerItem GetSelectedPickerItem()
        {
            return _selected;
        }

        public void ScrollTo(PickerItem item, bool animation = true)
        {
            if (item == null || content == null)
            {
                return;
            }
            m_slip = false;
            if (animation)
            {
                _scrollTarget = item;
                return;
            }
            _scrollTarget = null;
            content.anchoredPosition = TargetPosition(item);
            Select(item);
        }

        public void UpdateLayout()
        {
            var group = pickerLayoutGroup;
            if (group != null)
            {
                group.SetLayoutHorizontal();
                group.SetLayoutVertical();
            }
        }

        protected override void Start()
        {
            base.Start();
            var items = GetItems();
            if (items.Count > 0)
            {
                int index = Mathf.Clamp(initialPositionItemIndex, 0, items.Count - 1);
                ScrollTo(items[index], false);
            }
        }

        protected override void LateUpdate()
        {
            AutoScroll();
            NotifySelectItem();
            SetContentProperties();
            if (content != null)
            {
                beforeScrollPosition = content.anchoredPosition;
            }
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            base.OnBeginDrag(eventData);
            m_dragging = true;
            m_slip = false;
            _scrollTarget = null;
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            base.OnEndDrag(eventData);
            m_dragging = false;
            if (inertia && Mathf.Abs(AxisValue(velocity)) >= GetSlipVelocity())
            {
                m_slip = true;
                m_stopAutoScroll = 0f;
                return;
            }
            _scrollTarget = NearestItem();
        }

        protected float GetSlipVelocity()
        {
            return _slipVelocity;
        }

        // Moves an animated scroll on, and snaps to the nearest item once a slip has slowed down.
        protected void AutoScroll()
        {
            if (m_dragging || content == null)
            {
                return;
            }
            if (m_slip)
            {
                m_stopAutoScroll += Time.unscaledDeltaTime;
                if (Mathf.Abs(AxisValue(velocity)) >= GetSlipVelocity())
                {
                    return;
                }
                m_slip = false;
                _scrollTarget = NearestItem();
            }
            if (_scrollTarget == null)
            {
                return;
            }
            Vector2 target = TargetPosition(_scrollTarget);
            Vector2 current = content.anchoredPosition;
            float t = Mathf.Clamp01(_scrollSpeed * Time.unscaledDeltaTime);
            Vector2 next = new Vector2(current.x + (target.x - current.x) * t, current.y + (target.y - current.y) * t);
            if (Mathf.Abs(AxisValue(target) - AxisValue(next)) < 0.5f)
            {
                next = target;
                _scrollTarget = null;
            }
            content.anchoredPosition = next;
        }

        // Raises onSelectItem when the item nearest the scroll position changes.
        protected void NotifySelectItem()
        {
            var nearest = NearestItem();
            if (nearest != null && (nearest != _selected || !_notifiedOnce))
            {
                Select(nearest);
            }
        }

        // Keeps the content on the axis the picker scrolls along.
        protected void SetContentProperties()
        {
            horizontal = layout == RectTransform.Axis.Horizontal;
            vertical = layout == RectTransform.Axis.Vertical;
        }

        protected List<PickerItem> GetItems()
        {
            var items = new List<PickerItem>();
            if (content == null)
            {
                return items;
            }
            for (int i = 0; i < content.childCount; i++)
            {
                var item = content.GetChild(i).GetComponent<PickerItem>();
                if (item != null && item.gameObject.activeSelf)
                {
                    items.Add(item);
                }
            }
            return items;
        }

        protected virtual void Select(PickerItem item)
        {
            _notifiedOnce = true;
            if (item == _selected)
            {
                return;
            }
            _selected = item;
            onSelectItem.Invoke(item.gameObject);
        }

        private PickerItem NearestItem()
        {
            if (content == null)
            {
                return null;
            }
            PickerItem nearest = null;
            float best = float.MaxValue;
            float scroll = AxisValue(content.anchoredPosition);
            foreach (var item in GetItems())
            {
                float distance = Mathf.Abs(AxisValue(item.transform.localPosition) + scroll);
                if (distance < best)
                {
                    best = distance;
                    nearest = item;
                }
            }
            return nearest;
        }

        // The content position that brings the item to the middle of the view.
        private Vector2 TargetPosition(PickerItem item)
        {
            Vector3 p = item.transform.localPosition;
            Vector2 current = content.anchoredPosition;
            return layout == RectTransform.Axis.Horizontal ? new Vector2(-p.x, current.y) : new Vector2(current.x, -p.y);
        }

        private float AxisValue(Vector2 v)
        {
            return layout == RectTransform.Axis.Horizontal ? v.x : v.y;
        }

        private float AxisValue(Vector3 v)
        {
            return layout == RectTransform.Axis.Horizontal ? v.x : v.y;
        }
    }
}
