/*
 * Returns units to their waiting animation and refreshes their status icons, then emits once and
 * completes; the work runs synchronously on subscription.
 */
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using System;
using Vexe.Runtime.Extensions;
using UniRx;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    using BattleUnit = BattleStage.Scripts.Controller.BattleUnit;

    public class ResetAvatarAnimation : ITemporalTask
    {
        private AnimationRequestData RequestData;

        public IObservable<Unit> Create(AnimationRequestData requestData)
        {
            return Observable.Create<Unit>(
               (IObserver<Unit> observer) =>
               {
                   // Without an effect target the reset covers every living unit; otherwise it
                   // covers only the request's target list, so the operator is reset only if it is
                   // in that list.
                   var targets = requestData.EffectTarget == null ? BattleUnit.AllAlive() : requestData.EffectTarget.TargetList;

                   targets.Foreach(targetUnit =>
                   {
                       targetUnit.Avater.WaitingMotion.PlayWaitMotion();
                       targetUnit.UpdateUnitStatusIcon();
                   });

                   observer.OnNext(Unit.Default);
                   observer.OnCompleted();
                   return Disposable.Create(() => { });
               });
        }
    }
}
