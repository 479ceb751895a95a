/*
 * Tasks that turn animation request data, optionally with one typed argument, into an observable
 * of Unit.
 */
using UniRx;


namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    public interface ITemporalTask
    {
        IObservable<Unit> Create(AnimationRequestData requestData);
    }

    public interface ITemporalTask<T>
    {
        IObservable<Unit> Create(AnimationRequestData requestData, T arg);
    }
}
