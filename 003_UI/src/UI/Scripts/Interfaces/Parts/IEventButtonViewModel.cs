/*
 * Wraps an event button; Watch streams values of this interface type.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Parts
{
    public interface IEventButtonViewModel
    {
        IButtonViewModel EventButton { get; }
        IObservable<IEventButtonViewModel> Watch();
    }
}
