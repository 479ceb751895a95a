/*
 * Shows a sub unit joining the main party. The jingle plays first, then the join voice, then the
 * avatar fade-in and join effect together, then the waiting motion. Play subscribes to this
 * sequence itself, forwards each Unit to Progress, and completes Progress when the sequence ends.
 */
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.View;
using BattleStage.Scripts.View.VisualTask;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Domain.AnimationBuilder
{
    /// <summary>
    /// サブユニットからメインユニットへ加入するアニメーションクラスです。
    /// </summary>
    public class JoinSubUnitAnimation : AnimationBase
    {
        public JoinSubUnitAnimation(AnimationRequestData req)
            : base(req)
        {
        }

        protected override IObservable<Unit> Build()
        {
            // SummonUnit and Fadein are called while this expression is built, so the unit is
            // moved to the target point before the jingle plays. The sounds wait for subscription
            // because they are wrapped in Do.
            return
                Observable.Concat(
                    PlayJingle(),
                    PlayVoice(),
                    Observable.Merge(
                        RequestData.EffectTarget.OperatorUnit.Avater.Fadein(),
                        SummonUnit()
                    ),
                    RequestData.EffectTarget.OperatorUnit.Avater.WaitingMotion.PlayWaitMotionAsObservable()
                );
        }

        public override void Play()
        {
            // SingleAssignmentDisposable lets the completion callback dispose it even if the
            // sequence completes before Disposable is assigned.
            var disposable = new SingleAssignmentDisposable();
            disposable.Disposable = Build().Subscribe(unit =>
            {
                Progress.OnNext(unit);
            }, () =>
            {
                Progress.OnCompleted();
                disposable.Dispose();
            });
        }

        private IObservable<Unit> SummonUnit()
        {
            RequestData.EffectTarget.OperatorUnit.transform.parent.position = RequestData.EffectTarget.TargetPoint;
            return RequestData.EffectTarget.OperatorUnit.Avater.JoinSubUnitEffectToAsObservable();
        }

        private IObservable<Unit> PlayJingle()
        {
            return Observable.ReturnUnit()
                .Do(_ =>
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(
                        CommonSoundType.SpecialSE20));
        }

        private IObservable<Unit> PlayVoice()
        {
            return Observable.ReturnUnit().Do(_ =>
                RequestData.EffectTarget.OperatorUnit.VoicePlayer.Play(VoiceType.SubToMain));
        }
    }
}
