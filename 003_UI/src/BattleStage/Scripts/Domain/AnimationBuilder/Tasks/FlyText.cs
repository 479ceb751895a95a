/*
 * Shows hit fly texts on targets and updates their HP, party HP and OA gauges. A Burst motion runs
 * one pass per hit, up to the largest hit count of any target. Otherwise, a pass runs for each
 * fly-text key raised by the operator's avatar, up to and including a last key. Each pass takes
 * one hit per target from ValuesMap and runs its text and gauge updates in parallel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Utils;
using Program.Scripts.Extensions;
using UniRx;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks {
	public class FlyText : ITemporalSkillEffectTask {
		
		public IObservable<Unit> Create(AnimationRequestData requestData, SkillEffectResultData skillEffectData) {
			if (requestData.AvatarMotionType == AvatarMotionType.Burst) {
				// Max throws on an empty sequence, so an empty ValuesMap ends here.
				if (skillEffectData.ValuesMap.Count <= 0) {
					return Observable.ReturnUnit();
				}
				int maxHitCount = skillEffectData.ValuesMap.Max(x => x.Value.Values.Count);
				// For example, targets with 3 hits and 1 hit give maxHitCount 3 and three passes.
				return Observable.Range(0, maxHitCount).SelectMany(_ => GetTargetsFlyText(skillEffectData));
			} else {
				var avatarView = requestData.EffectTarget.OperatorUnit.Avater;
				// Unlike DamageMotion, the last key is forwarded, so its pass runs before the
				// stream completes.
				return avatarView.OnNotifyAnimationEventAsObservable()
					.Where(IsFlyText)
					.TakeWhileIncludingFirstUnsatisfied(x => !IsLastFlyText(x))
					.SelectMany(x => GetTargetsFlyText(skillEffectData))
					.AsUnitObservable();
			}
		}
		
		private bool IsFlyText(string key) {
			return IsLastFlyText(key) ||
				   key == AvatarAnimationKeyType.Flytext.ToStringValue() ||
				   key == AvatarAnimationKeyType.EffectFlytext.ToStringValue();
		}
		
		private bool IsLastFlyText(string key) {
			return key == AvatarAnimationKeyType.FlytextLast.ToStringValue() ||
				   key == AvatarAnimationKeyType.EffectFlytextLast.ToStringValue();
		}

		private IObservable<Unit> GetTargetsFlyText(SkillEffectResultData skillEffectData) {
			var animationList = new List<IObservable<Unit>>();
			foreach (var target in skillEffectData.TargetUnits) {
				// Targets with no entry in ValuesMap get no text and no gauge update.
				if (!skillEffectData.ValuesMap.TryGetValue(target.UnitID, out var hitDataList)) continue;
				hitDataList.ConsumeOneByAnimationKey(v => {
					var rectTransform = target.Avater.GetEffectViewTypePosition(PositionType.Center);
					var playHitFlyText = BattleController.Instance.UIView.PlayHitFlyTextNoWait(v, rectTransform);
					animationList.Add(playHitFlyText);

					// A miss shows only its text and leaves the HP, party and OA gauges unchanged.
					if (v.HitTextType == Domain.InWaveAction.HitType.Miss) {
						return;
					}
					
					// IsFatallyInjured is reassigned on every non-miss hit, so the latest consumed
					// hit decides it.
					animationList.Add(BattleController.Instance.InputController.UpdateHpGauge(target, v.TargetHPRate));

					// VRV演出判定
					target.Avater.WaitingMotion.IsFatallyInjured = v.TargetHPRate < BattleController.Instance.FatallyInjuredHpRate;
					
					// 敵味方パーティ全体のHPゲージを更新する
					BattleController.Instance.UIView.UpdatePartyHPGauge(v.PlayerTotalHPRatio, v.EnemyTotalHPRatio);

					// OAゲージを更新するための値計算処理(実際の値更新やゲージの更新演出は、UpdateOAGauge()で実施)
					if (!float.IsNaN(v.OAGaugeValue)) {
						animationList.Add(UpdateOAGauge(v));
					}
				});
			}
			return animationList.WhenAll();
		}

		/// <summary>
		/// OAゲージを更新したタイミングでOAボタンのゲージの値を更新する
		/// </summary>
		private IObservable<Unit> UpdateOAGauge(HitData data)
		{
			// OAゲージの値を更新するトリガーを実施する
			return BattleController.Instance.InputController.UpdateOracleAssistButtonGauge(data.OAGaugeValue);
		}
	}
}
