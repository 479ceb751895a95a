// Stand-in for Unity's UI (UnityEngine.UI): Dropdown, a list of options of which one is chosen; a
// click opens the list.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] private string _text;

            public OptionData(string text)
            {
                _text = text;
            }

            public string text
            {
                get { return _text; }
                set { _text = value; }
            }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int>
        {
        }

        [SerializeField] private List<OptionData> _options = new List<OptionData>();
        [SerializeField] private int _value;
        [SerializeField] private DropdownEvent _onValueChanged = new DropdownEvent();

        private bool _expanded;

        public List<OptionData> options
        {
            get { return _options; }
            set { _options = value; }
        }

        public DropdownEvent onValueChanged
        {
            get { return _onValueChanged; }
            set { _onValueChanged = value; }
        }

        public int value
        {
            get { return _value; }
            set
            {
                var clamped = Mathf.Clamp(value, 0, Math.Max(0, _options.Count - 1));
                if (clamped == _value)
                {
                    return;
                }
                _value = clamped;
                _onValueChanged.Invoke(_value);
            }
        }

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

        public void Hide()
        {
            _expanded = false;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            Show();
        }
    }
}
