/*
 * Carries a button's click stream and its enabled and visible flags, both true unless the caller
 * passes otherwise; the values are fixed once constructed.
 */
using UI.Scripts.Interfaces.Parts;
using UniRx;

namespace UI.Scripts.PageViewModels.PartsViewModels
{
    public class ButtonViewModel : IButtonViewModel
    {
        public bool IsEnabled { get; private set; }
        public bool IsVisible { get; private set; }

        public IObservable<Unit> ClickStream { get; private set; }

        public ButtonViewModel(IObservable<Unit> clickStream, bool isEnabled = true, bool isVisible = true)
        {
            ClickStream = clickStream;
            IsEnabled = isEnabled;
            IsVisible = isVisible;
        }
    }
}
