/*
 * Exposes one observable of the integer main-currency count held.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Episode
{
    public interface IHavePointHeaderMainCurrencyViewModel
    {
        IObservable<int> HaveCurrencyCount { get; }
    }
}
