/*
 * Header BP display: a BPModel stream plus an int stream that updates the BP recovery time.
 */
using Program.Scripts.Domains.GameUser;
using UniRx;

namespace UI.Scripts.Interfaces.Arena
{
    public interface IHavePointHeaderBPViewModel
    {
        IObservable<BPModel> BpModelAsObservable { get; }
        IObservable<int> OnUpdateBPRecoveryTimeAsObservale { get; }
    }
}
