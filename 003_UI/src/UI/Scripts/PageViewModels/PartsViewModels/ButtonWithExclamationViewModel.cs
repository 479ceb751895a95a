/*
 * Carries a button's click stream, its enabled and visible flags and whether its exclamation mark
 * shows; the mark flag must be given, while enabled and visible default to true, and nothing
 * changes after construction.
 */
using UI.Scripts.Interfaces.Parts;
using UniRx;

namespace UI.Scripts.PageViewModels.PartsViewModels
{
    public class ButtonWithExclamationViewModel : IButtonWithExclamationViewModel
    {
        public IObservable<Unit> ClickStream { get; private set; }
        public bool IsEnabled { get; private set; }
        public bool IsVisible { get; private set; }
        public bool IsExclamationMarkVisible { get; private set; }
        
        public ButtonWithExclamationViewModel(
            IObservable<Unit> clickStream,
            bool isExclamationMarkVisible,
            bool isEnabled = true,
            bool isVisible = true
        )
        {
            ClickStream = clickStream;
            IsExclamationMarkVisible = isExclamationMarkVisible;
            IsEnabled = isEnabled;
            IsVisible = isVisible;
        }
         
    }
}
