/*
 * Plays field hit effects, one for each of the operator's view effects flagged AllEffectFlag. For
 * a Burst motion they all play once, right away. Otherwise each Effect or EffectLast animation
 * event starts a batch. The sequence completes when the batch started by EffectLast has finished,
 * because TakeWhile sees that key only after the batch emits.
 */
using System.Linq;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Domain.InWaveAction;
using Program.Scripts.Extensions;
using UniRx;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    public class AllAttackEffect : ITemporalTask
    {
        public IObservable<Unit> Create(AnimationRequestData requestData)
        {
            // 群オペレーターの場合
            if (requestData.AvatarMotionType == AvatarMotionType.Burst) return GetAllTargetsEffect(requestData);

            // 通常のオペレーター
            return requestData.EffectTarget.OperatorUnit.Avater.OnNotifyAnimationEventAsObservable()
                .Where(IsEffect)
                .SelectMany(x => GetAllTargetsEffect(requestData).Select(_ => x))
                .TakeWhile(x => x != AvatarAnimationKeyType.EffectLast.ToStringValue())
                .AsUnitObservable();
        }

        bool IsEffect(string key)
        {
            return key == AvatarAnimationKeyType.Effect.ToStringValue() ||
                   key == AvatarAnimationKeyType.EffectLast.ToStringValue();
        }
        
        private IObservable<Unit> GetAllTargetsEffect(AnimationRequestData requestData)
        {
            // Every field effect uses HitType.Normal; the number of PlayHitEffectToField calls
            // equals the number of flagged entries.
            var allHitType = HitType.Normal;
            var task = requestData.EffectTarget.OperatorUnit.Avater.ViewEffectList
                .Where(x => x.Item1.AllEffectFlag)
                .Select(effect => requestData.EffectTarget.OperatorUnit.Avater.PlayHitEffectToField(allHitType))
                .ToList();
            
           // WhenAll emits once every effect in the batch has completed.
           return Observable.WhenAll(task);
        }
    }
}
