/*
 * Fetches the gold amount as an observable int.
 */
using UniRx;

namespace Program.Scripts.Domains.Item
{
    public interface IGoldRepository
    {
        IObservable<int> GetGold();
    }
}
