/*
 * Fetches the sub-currency amount as an observable int.
 */
using UniRx;

namespace Program.Scripts.Domains.Item
{
    public interface ISubCurrencyRepository
    {
        IObservable<int> GetSubCurrency();
    }
}
