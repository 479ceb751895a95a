// Stand-in for Unity's UI (UnityEngine.UI): InputField, a text box. There is no keyboard here; the
// text is set by code or a test, which shows in its text component and raises onValueChanged, and
// ending the edit raises onEndEdit.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public enum LineType
        {
            SingleLine,
            MultiLineSubmit,
            MultiLineNewline
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [SerializeField] private string _text = string.Empty;
        // The Text that shows what is typed.
        [SerializeField] private Text _textComponent;
        [SerializeField] private LineType _lineType = LineType.SingleLine;
        [SerializeField] private OnChangeEvent _onValueChanged = new OnChangeEvent();
        [SerializeField] private SubmitEvent _onEndEdit = new SubmitEvent();

        private bool _isFocused;

        public string text
        {
            get { return _text; }
            set { SetText(value); }
        }

        public LineType lineType
        {
            get { return _lineType; }
            set
            {
                _lineType = value;
                SetText(_text);
            }
        }

        public OnChangeEvent onValueChanged
        {
            get { return _onValueChanged; }
            set { _onValueChanged = value; }
        }

        public SubmitEvent onEndEdit
        {
            get { return _onEndEdit; }
            set { _onEndEdit = value; }
        }

        private void SetText(string value)
        {
            var newText = value ?? string.Empty;
            if (_lineType == LineType.SingleLine)
            {
                // A single line keeps no line breaks.
                newText = newText.Replace("\r", string.Empty).Replace("\n", string.Empty);
            }
            if (newText == _text)
            {
                return;
            }
            _text = newText;
            if (_textComponent != null)
            {
                _textComponent.text = _text;
            }
            _onValueChanged.Invoke(_text);
        }

        /// <summary>
        /// Focuses the field, as a tap on it would, when it can be used.
        /// </summary>
        public void ActivateInputField()
        {
            if (!IsActive() || !IsInteractable())
            {
                return;
            }
            _isFocused = true;
        }

        /// <summary>
        /// Ends the edit of a focused field and reports its text.
        /// </summary>
        public void DeactivateInputField()
        {
            if (!_isFocused)
            {
                return;
            }
            _isFocused = false;
            _onEndEdit.Invoke(_text);
        }
    }
}
