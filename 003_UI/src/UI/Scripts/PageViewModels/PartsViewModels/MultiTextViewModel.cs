/*
 * Holds a list of text lines and their visibility.
 */
using System.Collections.Generic;
using UniRx;
using UI.Scripts.Interfaces.Parts;

namespace UI.Scripts.PageViewModels.PartsViewModels
{
    public class MultiTextViewModel : IMultiTextViewModel
    {
        public MultiTextViewModel(List<string> textList, bool isVisible = true)
        {
            // Keeps the caller's list itself, so later changes to that list show up here.
            TextList = textList;
            IsVisible = isVisible;
        }

        public MultiTextViewModel(params string[] textList)
        {
            // Copies the arguments into a new list; this form is always visible.
            TextList = new List<string>(
                textList
            );
            IsVisible = true;
        }

        public bool IsVisible { get; private set; }
        public List<string> TextList { get; private set; }
    }
}
