/*
 * Plays a turn sequence that has no attack step. It applies snapshots and extra status animations
 * for the begin-turn, after-action and before-end-turn timings, then plays death motions, removes
 * state effects and resets avatar animation, all in order. Errors are absorbed, so the returned
 * sequence completes with a Unit instead of failing.
 */
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.AnimationBuilder.Tasks;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Utils;
using BattleStage.Scripts.View.VisualTask;
using UniRx;

namespace BattleStage.Scripts.Domain.AnimationBuilder
{
    public class InactivePhaseAnimation
        : AnimationBase
    {
        public InactivePhaseAnimation(AnimationRequestData req)
            : base(req)
        {
        }

        protected override UniRx.IObservable<UniRx.Unit> Build()
        {
            // The predicates passed to DieMotion and RemoveStateEffects accept every timing.
            var scenario = UniRx.Observable.Concat(
                GetApplySnapshotTask(AttackAnimationTiming.BeginTurn),
                GetExtraStatusAnimations(AttackAnimationTiming.BeginTurn),
                GetResetLayerForAllAvatarsAnimation(),
                GetApplySnapshotTask(AttackAnimationTiming.AfterAction),
                GetExtraStatusAnimations(AttackAnimationTiming.AfterAction),
                GetApplySnapshotTask(AttackAnimationTiming.BeforeEndTurn),
                GetExtraStatusAnimations(AttackAnimationTiming.BeforeEndTurn),
                Create<DieMotion, System.Func<AttackAnimationTiming, bool>>(x => true),
                Create<RemoveStateEffects, System.Func<AttackAnimationTiming, bool>>(x => true),
                Create<ResetAvatarAnimation>(),
                UniRx.Observable.NextFrame()
            )
                // 通常は最悪でもイレギュラーも含めて10秒以内には必ず終わるが
                // もし終わらないとしたら、何かのロジック的な不具合の可能性はある
                .Timeout(System.TimeSpan.FromSeconds(25))
                .Catch((System.TimeoutException ex) =>
                {
                    // On timeout, shows the error on the operator's avatar and completes with one
                    // Unit so that the caller is not left waiting.
                    var avater = RequestData.EffectTarget.OperatorUnit.Avater;
                    ResourceError.Show(avater, "アニメーションタイムアウト！ 進行停止している箇所があるよ");
                    return UniRx.Observable.ReturnUnit();
                })
            ;

            // Any other exception, including one thrown inside the timeout handler, is logged and
            // also turned into one Unit.
            return scenario.Catch((System.Exception ex) =>
            {
                UnityEngine.Debug.LogException(ex);
                return UniRx.Observable.ReturnUnit();
            });
        }
    }
}
