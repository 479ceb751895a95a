// Stand-in for Unity's UI (UnityEngine.UI): Dropdown; a click opens its option list.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable, IPointerClickHandler
    {
        private bool _expanded;

        /// <summary>
        /// Whether the option list is open.
        /// </summary>
        public bool IsExpanded
        {
            get { return _expanded; }
        }

        public void Show()
        {
            if (!IsActive() || !IsInteractable())
            {
                return;
            }
            _expanded = true;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            Show();
        }
    }
}
