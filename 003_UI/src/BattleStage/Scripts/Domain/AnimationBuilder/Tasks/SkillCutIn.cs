/*
 * Decides how a skill's activation is shown, and returns an observable that completes when that
 * presentation is done. Non-active slots show nothing. Otherwise the skill plays a full cut-in
 * animation with unit statuses hidden for its duration, or shows only the skill-name frame.
 */
using System;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.View;
using UI.Scripts.PageViewModels.Battle;
using UniRx;
using UnityEngine;
using UnityEngine.Video;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    /// <summary>
    /// スキルのカットインアニメーションを作成
    /// </summary>
    public class SkillCutIn : ITemporalTask
    {
        public IObservable<Unit> Create(AnimationRequestData requestData)
        {
            //スキル発動中にPauseしても、スキル実行を止められないようブロック
            if (!requestData.SkillData.SlotIndex.IsActiveSkill())
            {
                // The empty observable completes at once, so callers move straight on.
                return Observable.Empty<Unit>();
            }

            // Statuses are hidden before the cut-in starts. Finally restores them whether the
            // animation completes, errors or is disposed.
            if (requestData.CutinData.UseCutIn)
            {
                SingletonMonoBehaviour<BattleController>.Instance.InputController.HideBattleUnitStatuses();

                var param = new BattleUiAnimationSkillCutInViewModel
                (
                    requestData.EffectTarget.OperatorUnit,
                    requestData.CutinData
                );

                return SingletonMonoBehaviour<BattleController>.Instance.UIView.PlaySkillCutInAnimationAsObservable(param)
                    .Finally(SingletonMonoBehaviour<BattleController>.Instance.InputController.ShowBattleUnitStatuses);
            }

            // Without a cut-in, the name frame is shown on subscription and the sequence completes
            // at once, so the caller does not wait for the frame to go away.
            return Observable.Create<Unit>(observer =>
            {
                SingletonMonoBehaviour<BattleController>.Instance.UIView.PlaySkillNameFrame(requestData.CutinData.SkillName);
                observer.OnNext(Unit.Default);
                observer.OnCompleted();
                return Disposable.Create(() => { });
            });
        }
    }
}
