using System;
using System.Linq;
using BattleStage.Scripts.Domain.AnimationBuilder.Tasks;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Utils;
using BattleStage.Scripts.View;
using BattleStage.Scripts.View.VisualTask;
using UniRx;

namespace BattleStage.Scripts.Domain.AnimationBuilder
{
    /// <summary>
    /// The frame shared by every attack: snapshots and state effects around the action, cut-in,
    /// effect setup, the subclass's own attacking steps with the targets' reactions beside them,
    /// the hits left over, and the clean-up at the end of the turn.
    /// </summary>
    public abstract class AttackAnimationBase : AnimationBase
    {
        protected AttackAnimationBase(AnimationRequestData req) : base(req)
        {
        }

        /// <summary>
        /// The operator's own motion (move, strike, return); the reactions run beside it.
        /// </summary>
        protected abstract AnimationScenario BuildAttakingSteps(AnimationScenario scenario);

        protected IVisualTask CreateTask<T>() where T : ITemporalTask, new()
        {
            return Create<T>().ToTask(typeof(T).Name);
        }

        /// <summary>
        /// A stalled attack motion is reported on the operator and the scenario goes on.
        /// </summary>
        protected void OnTimeouted(Exception ex)
        {
            ResourceError.Show(RequestData.EffectTarget.OperatorUnit.Avater, "アニメーションタイムアウト！ " + ex.Message);
        }

        protected override IObservable<Unit> Build()
        {
            var isBurst = RequestData.AvatarMotionType == AvatarMotionType.Burst;
            var scenario = new AnimationScenario();

            scenario += GetApplySnapshotTask(AttackAnimationTiming.BeginTurn).ToTask("Snapshot(BeginTurn)");
            scenario += GetExtraStatusAnimations(AttackAnimationTiming.BeginTurn).ToTask("ExtraStatus(BeginTurn)");
            scenario += CreateTask<SkillCutIn>();
            scenario += isBurst ? CreateTask<SetAvatarEffectsForBurst>() : CreateTask<SetAvatarEffects>();
            // The key check listens to the operator's events for the whole attack without holding it up.
            scenario += ParallelPlay(Create<AttackEventKeyValiation>()).ToTask("KeyValidation");

            // The reactions wait for the operator's hit events, so they run beside the attack.
            var attack = BuildAttakingSteps(new AnimationScenario());
            attack.Join(GetTargetsReactionAnimation().ToTask("TargetsReaction"));
            scenario += attack;

            scenario += GetRemainingHitDataAnimation().ToTask("RemainingHits");
            scenario += GetAdditionalHitDataAnimation().ToTask("AdditionalHits");
            scenario += GetApplySnapshotTask(AttackAnimationTiming.AfterAction).ToTask("Snapshot(AfterAction)");
            scenario += GetExtraStatusAnimations(AttackAnimationTiming.AfterAction).ToTask("ExtraStatus(AfterAction)");
            scenario += GetExtraFlyTextAnimations().ToTask("ExtraFlyText");
            scenario += GetApplySnapshotTask(AttackAnimationTiming.BeforeExtraStateEffect).ToTask("Snapshot(BeforeExtraState)");
            scenario += GetExtraStatusAnimations(AttackAnimationTiming.BeforeExtraStateEffect).ToTask("ExtraStatus(BeforeExtraState)");
            scenario += GetApplySnapshotTask(AttackAnimationTiming.AfterExtraStateEffect).ToTask("Snapshot(AfterExtraState)");
            scenario += GetExtraStatusAnimations(AttackAnimationTiming.AfterExtraStateEffect).ToTask("ExtraStatus(AfterExtraState)");
            scenario += GetRemainingExtraHitAnimations(false).ToTask("RemainingExtraHits");
            scenario += GetApplySnapshotTask(AttackAnimationTiming.BeforeEndTurn).ToTask("Snapshot(BeforeEndTurn)");
            scenario += GetExtraStatusAnimations(AttackAnimationTiming.BeforeEndTurn).ToTask("ExtraStatus(BeforeEndTurn)");
            scenario += Create<DieMotion, Func<AttackAnimationTiming, bool>>(x => true).ToTask("DieMotion");
            scenario += Create<RemoveStateEffects, Func<AttackAnimationTiming, bool>>(x => true).ToTask("RemoveEffect");
            scenario += ApplyDropItemTask(AttackAnimationTiming.BeforeEndTurn).ToTask("ApplyDropItem(BeforeEndTurn)");
            scenario += CreateTask<ResetAvatarEffects>();
            scenario += GetResetLayerForAllAvatarsAnimation().ToTask("ResetLayer");

            // The blow that ends the last wave gets the finishing flash; whether the enemies are
            // gone is read after the death motions have played.
            if (RequestData.ActionData != null && RequestData.ActionData.FinalWave && !isBurst)
            {
                scenario += Observable.Defer(() => Controller.BattleUnit.AllAlive().Any(unit => unit.IsEnemy)
                    ? Observable.ReturnUnit()
                    : Create<FinishBraw>()).ToTask("FinishBlow");
            }

            return scenario.ToObservable();
        }
    }
}
