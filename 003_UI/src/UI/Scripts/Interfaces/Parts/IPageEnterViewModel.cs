/*
 * Exposes a Unit stream for page-enter events.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Parts
{
    public interface IPageEnterViewModel
    {
        IObservable<UniRx.Unit> OnPageEnter { get; }
    }
}
