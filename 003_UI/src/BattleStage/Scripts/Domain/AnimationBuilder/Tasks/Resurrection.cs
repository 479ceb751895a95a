/*
 * Plays the resurrection animation on each target whose hit type is Resurrection and completes
 * once all of them finish; other targets are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using BattleStage.Scripts.Domain.InWaveAction;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    public class Resurrection : ITemporalSkillEffectTask
    {
        public IObservable<Unit> Create(AnimationRequestData requestData, SkillEffectResultData skillEffectData)
        {
            var waitObserver = new List<IObservable<Unit>>();

            foreach (var targetUnit in skillEffectData.TargetUnits.Where(x => skillEffectData.GetHitType(x.UnitID) == HitType.Resurrection))
            {
                waitObserver.Add(targetUnit.Avater.PlayResurrectionAnimationAsObservable());
            }

            // With no resurrected target the list is empty and no animation is played.
            return Observable.WhenAll(waitObserver);
        }
    }


}
