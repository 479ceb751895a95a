/*
 * Clears the view effect lists of every target and of the operator when subscribed, then emits
 * once and completes.
 */
using System;
using UniRx;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    public class ResetAvatarEffects : ITemporalTask
    {
        private AnimationRequestData RequestData;

        public IObservable<Unit> Create(AnimationRequestData requestData)
        {
            return Observable.Create<Unit>(
                (IObserver<Unit> observer) =>
                {
                    // EffectTarget has no null check here, so the request must carry an effect
                    // target.
                    foreach (var targetUnit in requestData.EffectTarget.TargetList)
                    {
                        targetUnit.Avater.ViewEffectListReset();
                    }

                    requestData.EffectTarget.OperatorUnit.Avater.ViewEffectListReset();

                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                    return Disposable.Create(() => { });
                });
        }

    }
}
