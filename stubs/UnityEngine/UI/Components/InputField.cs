// Stand-in for Unity's UI (UnityEngine.UI): InputField, a text box. There is no keyboard here; the
// text is set by code or a test, which raises onValueChanged, and ending the edit raises onEndEdit.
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
        [SerializeField] private int _characterLimit;
        [SerializeField] private LineType _lineType = LineType.SingleLine;
        [SerializeField] private Text _textComponent;
        [SerializeField] private OnChangeEvent _onValueChanged = new OnChangeEvent();
        [SerializeField] private SubmitEvent _onEndEdit = new SubmitEvent();

        private bool _isFocused;

        public string text
        {
            get { return _text; }
            set { SetText(value, true); }
        }

        /// <summary>
        /// 0 means no limit.
        /// </summary>
        public int characterLimit
        {
            get { return _characterLimit; }
            set
            {
                _characterLimit = Math.Max(0, value);
                SetText(_text, true);
            }
        }

        public LineType lineType
        {
            get { return _lineType; }
            set
            {
                _lineType = value;
                // A single line keeps no line breaks.
                SetText(_text, true);
            }
        }

        public bool multiLine
        {
            get { return _lineType != LineType.SingleLine; }
        }

        public Text textComponent
        {
            get { return _textComponent; }
            set { _textComponent = value; }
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

        public bool isFocused
        {
            get { return _isFocused; }
        }

        private void SetText(string value, bool sendCallback)
        {
            var newText = value ?? string.Empty;
            if (!multiLine)
            {
                newText = newText.Replace("\r", string.Empty).Replace("\n", string.Empty);
            }
            if (_characterLimit > 0 && newText.Length > _characterLimit)
            {
                newText = newText.Substring(0, _characterLimit);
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
            if (sendCallback)
            {
                _onValueChanged.Invoke(_text);
            }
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
