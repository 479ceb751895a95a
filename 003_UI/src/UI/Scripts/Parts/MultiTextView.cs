/*
 * Fills a fixed set of Text components from a view model's string list, applying an optional
 * format string per index. Start drops null components. Bind clears every text, shows or hides the
 * object by IsVisible, and when visible writes strings in order.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Parts;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Parts
{
    public class MultiTextView : MonoBehaviour
    {
        [SerializeField, Header("Unityのテキストコンポーネントの配列")]
        List<Text> _textComponents;

        [SerializeField, Header("テキストのフォーマットを指定する")]
        List<string> _formats;

        void Start()
        {
            _textComponents = _textComponents.Where(textComponent => textComponent != null).ToList();
        }

        public void Bind(IMultiTextViewModel viewModel)
        {
            gameObject.SetActive(viewModel.IsVisible);
            _textComponents.ForEach(text => text.text = string.Empty);
            if (!viewModel.IsVisible)
            {
                return;
            }

            // Strings beyond the component count are dropped; with fewer strings, the remaining
            // texts stay empty.
            viewModel.TextList
                .Take(_textComponents.Count)
                .Select(Format)
                .Foreach((text, i) => { _textComponents[i].text = text; });
        }

        /// <summary>
        /// The text is returned as is when no format exists at this index or the format is empty;
        /// otherwise it fills {0}, e.g. "Lv.{0}" with "5" gives "Lv.5".
        /// </summary>
        string Format(string text, int index)
        {
            if (_formats.Count <= index)
            {
                return text;
            }

            var format = _formats[index];

            if (format == string.Empty)
            {
                return text;
            }

            return string.Format(format, text);
        }
    }
}
