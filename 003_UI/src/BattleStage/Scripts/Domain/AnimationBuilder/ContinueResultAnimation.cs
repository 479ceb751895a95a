/*
 * Plays the return of defeated units after a continue. It queues a begin-turn snapshot, then a
 * resurrection animation and an HP gauge update for each target of the first skill result, then
 * two frame delays around the end-turn snapshot, and Concat runs them one after another. State
 * flags on the units and the party status binding are updated while Build runs, before any queued
 * step plays.
 */
using System.Collections.Generic;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.InWaveAction;
using UnityEngine;
using UniRx;

namespace BattleStage.Scripts.Domain.AnimationBuilder
{
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    /// <summary>
    /// ステージ復帰のアニメーションクラスです。
    /// </summary>
    public class ContinueResultAnimation
        : AnimationBase
    {
        /// <summary>
        /// Both delays are measured in frames, not seconds: 10 frames before the end-turn snapshot
        /// and 50 after it.
        /// </summary>
        private const int DELAY_FRAMES_BEFORE_TIMELINE = 10;
        private const int DELAY_FRAMES_AFTER_TIMELINE = 50;

        public ContinueResultAnimation(AnimationRequestData req)
            : base(req)
        {
        }

        protected override IObservable<Unit> Build()
        {
            var tmpTasks = new List<IObservable<Unit>>();

            tmpTasks.Add(GetApplySnapshotTask(AttackAnimationTiming.BeginTurn));

            // With no result data, only the two snapshots are queued and no unit is revived.
            if (RequestData.SkillData.SkillResultDataList == null || RequestData.SkillData.SkillResultDataList.Count == 0)
            {
                Debug.unityLogger.LogError("[ContinueResultAnimation.Build]", "スキルエフェクトアニメーションがありません。");
                tmpTasks.Add(GetApplySnapshotTask(AttackAnimationTiming.BeforeEndTurn));
                return Observable.Concat(tmpTasks);
            }

            // Only the first result entry is read; targets in later entries are not revived here.
            var resultData = RequestData.SkillData.SkillResultDataList[0];

            foreach (Controller.BattleUnit targetUnit in resultData.TargetUnits)
            {
                tmpTasks.Add(targetUnit.Avater.PlayResurrectionAnimationAsObservable());
                tmpTasks.Add(SingletonMonoBehaviour<BattleController>.Instance.InputController.UpdateHpGauge(targetUnit, 1f));
                
                // AvatarController#SetWaitMotionがHPゲージ描かれたタイミングで呼ばれるため明示的に瀕死判定を行う
                targetUnit.Avater.WaitingMotion.IsFatallyInjured =
                    targetUnit.Character.RemainHpRate < SingletonMonoBehaviour<BattleController>.Instance.FatallyInjuredHpRate;
                
                // Set immediately during Build, not when the resurrection animation plays.
                targetUnit.Exists = true;
            }

            // 復帰後のパーティ状態表示を更新する
            SingletonMonoBehaviour<BattleController>.Instance.InputController.UpdatePlayerPartyStatusDetailBinding();

            tmpTasks.Add(Observable.TimerFrame(DELAY_FRAMES_BEFORE_TIMELINE).AsUnitObservable());
            tmpTasks.Add(GetApplySnapshotTask(AttackAnimationTiming.BeforeEndTurn));
            tmpTasks.Add(Observable.TimerFrame(DELAY_FRAMES_AFTER_TIMELINE).AsUnitObservable());

            return Observable.Concat(tmpTasks);
        }
    }
}
