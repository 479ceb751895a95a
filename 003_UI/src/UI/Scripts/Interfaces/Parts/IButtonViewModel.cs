/*
 * Generic button state: enabled and visible flags, and a click stream.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Parts
{
    public interface IButtonViewModel
    {
        bool IsEnabled { get; }
        bool IsVisible { get; }
        IObservable<Unit> ClickStream { get; }
    }
}
