/*
 * Returns the operator avatar's wait-motion observable, putting the acting unit back into its
 * waiting animation.
 */
using System;
using UniRx;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    public class OperatorSetWaitMotion : ITemporalTask
    {
        public IObservable<Unit> Create(AnimationRequestData requestData)
        {
            return requestData.EffectTarget.OperatorUnit.Avater.WaitingMotion.PlayWaitMotionAsObservable();
        }
    }
}
