using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    /// <summary>
    /// Types out the message of the Text on the same GameObject a few characters at a time.
    /// SetText starts over from whatever the Text holds; Skip shows the rest at once.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class TextTyping : MonoBehaviour
    {
        [SerializeField, Tooltip("1秒あたりに表示する文字数")]
        private float _charactersPerSecond = 30f;

        private Text _text;
        private string _message = string.Empty;
        private float _shownCount;

        /// <summary>
        /// メッセージを全て表示し終えたかどうか
        /// </summary>
        public bool EndTyping { get; private set; } = true;

        /// <summary>
        /// Takes the Text's current string as the message and starts typing it from the first
        /// character.
        /// </summary>
        public void SetText()
        {
            if (_text == null)
            {
                _text = GetComponent<Text>();
            }
            _message = _text.text ?? string.Empty;
            _shownCount = 0f;
            EndTyping = _message.Length == 0;
            _text.text = string.Empty;
        }

        /// <summary>
        /// Shows the whole message at once.
        /// </summary>
        public void Skip()
        {
            if (_text == null)
            {
                return;
            }
            _shownCount = _message.Length;
            _text.text = _message;
            EndTyping = true;
        }

        private void Update()
        {
            if (EndTyping || _text == null)
            {
                return;
            }

            _shownCount += _charactersPerSecond * Time.deltaTime;
            if (_shownCount >= _message.Length)
            {
                Skip();
                return;
            }
            _text.text = _message.Substring(0, (int) _shownCount);
        }
    }
}
