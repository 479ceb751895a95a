/*
 * Extends the picker scroll rect so that each LateUpdate runs auto-scroll, selection notification
 * and content updates while the picker layout group is locked. It re-lays out only when the
 * content has moved since the previous frame. When a drag ends, a fast enough release enters slip
 * mode. Otherwise the pointer travel from the start of the drag goes to Swipe, which derived
 * classes override.
 */
using Picker;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    public class BasePageCharacterScrollRect : PickerScrollRect
    {
        /// <summary>
        /// When false, a content move does not trigger SetLayoutVertical and SetLayoutHorizontal,
        /// but the unlock at the end of LateUpdate still runs.
        /// </summary>
        [SerializeField]
        private bool _useAutoSetLayout = true;

        [SerializeField, Range(0f, 1f)]
        protected float _swipeSensitive = 0.05f;

        private Vector2 _touchedDownPosition;

        protected override void LateUpdate()
        {
            try
            {
                if (pickerLayoutGroup != null)
                {
                    pickerLayoutGroup.LockSetLayout();
                }

                AutoScroll();

                NotifySelectItem();

                SetContentProperties();

                if (pickerLayoutGroup != null && content != null)
                {
                    // スクロール値に変更があれば　再レイアウトしてスクロールバーに同期させる
                    if (beforeScrollPosition != content.anchoredPosition)
                    {
                        if (_useAutoSetLayout)
                        {
                            pickerLayoutGroup.SetLayoutVertical();
                            pickerLayoutGroup.SetLayoutHorizontal();
                        }
                    }
                }
            }
            finally
            {
                // This sits in finally so that the lock taken at the start is released even if
                // AutoScroll, NotifySelectItem or SetContentProperties throws.
                if (pickerLayoutGroup != null)
                {
                    pickerLayoutGroup.UnlockSetLayoutAndUpdateIfDirty();
                }
            }

            if (content != null)
            {
                // The position is recorded after unlocking, so the next frame's comparison picks
                // up any move made during this frame.
                beforeScrollPosition = content.anchoredPosition;
            }
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            base.OnBeginDrag(eventData);

            _touchedDownPosition = eventData.position;
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            m_dragging = false;

            if (inertia == true)
            {
                // The velocity component is chosen by the layout's integer value. A release at or
                // above the slip threshold skips Swipe entirely.
                if (Mathf.Abs(velocity[(int) layout]) >= GetSlipVelocity())
                {
                    m_slip = true;
                    m_stopAutoScroll = 0f;

                    return;
                }
            }

            // Screen-space travel from OnBeginDrag to the release point.
            var deltaPosition = eventData.position - _touchedDownPosition;

            Swipe(deltaPosition);
        }

        protected virtual void Swipe(Vector2 deltaPosition)
        {
        }
    }
}
