/*
 * Single ReceiveDistributions call that emits Unit, so it signals completion without returning
 * data.
 */
using UniRx;

namespace Program.Scripts.Domains.Present.Distribution
{
    public interface IDistributionRepository
    {
        IObservable<Unit> ReceiveDistributions();
    }
}
