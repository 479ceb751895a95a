/*
 * Contract for receiving distributions; the observable yields Unit and carries no response data.
 */
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Present
{
    public interface IDistributionHttp
    {
        IObservable<Unit> ReceiveDistributions();
    }
}
