/*
 * Exposes only an integer sub-currency change observable, also declared on
 * IHavePointHeaderAViewModel.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Common
{
    public interface IHavePointHeaderSubCurrencyViewModel
    {
        IObservable<int> ChangeSubCurrencyAsObservable { get; }
    }
}
