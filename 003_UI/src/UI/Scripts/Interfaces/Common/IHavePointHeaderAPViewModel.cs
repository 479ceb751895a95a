/*
 * Exposes an observable of APModel values and an observable of integer recovery-time updates.
 */
using Program.Scripts.Domains.GameUser;
using UniRx;
namespace UI.Scripts.Interfaces.Common
{
    public interface IHavePointHeaderAPViewModel
    {
        IObservable<APModel> ApModelAsObservable { get; }
        
        IObservable<int> OnUpdateAPRecoveryTimeAsObservale { get; }
    }
}
