/*
 * Plays the targets' reactions to a skill's damage. For a Burst motion, one pass runs at once.
 * Otherwise, a pass runs for every damage key that the operator's avatar raises in its animation
 * events. Each pass splits the existing targets into blocked-or-missed units and hit units. It
 * plays a damage motion and a possible pinch voice for each hit unit that has values, and requests
 * a block voice for one randomly picked blocked unit. All parts of a pass run in parallel through
 * WhenAll.
 */
using Program.Scripts.Extensions;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Item;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Sound;
using BattleStage.Scripts.Utils;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks {
    // The namespace Domain.BattleUnit hides the BattleUnit component class here.
    using BattleUnit = BattleStage.Scripts.Controller.BattleUnit;
	public class DamageMotion : ITemporalSkillEffectTask {
		public IObservable<Unit> Create(AnimationRequestData requestData, SkillEffectResultData skillEffectData) {
			if (requestData.AvatarMotionType == AvatarMotionType.Burst) {
				return GetTargetsHitMotion(skillEffectData, requestData.EffectTarget, requestData.EffectTarget.OperatorUnit);
			} else {
				var avatarView = requestData.EffectTarget.OperatorUnit.Avater;
				// Each damage key starts a pass, and the key is emitted again once that pass
				// emits. TakeWhile ends the stream when a DamageLast or EffectDamageLast key comes
				// back, so the last pass has already run and that key is not forwarded.
				return avatarView.OnNotifyAnimationEventAsObservable()
					.Where(IsDamage)
					.SelectMany(x => GetTargetsHitMotion(skillEffectData, requestData.EffectTarget, requestData.EffectTarget.OperatorUnit).Select(_ => x))
					.TakeWhile( x => !(x == AvatarAnimationKeyType.DamageLast.ToStringValue()
					                || x == AvatarAnimationKeyType.EffectDamageLast.ToStringValue()))
					.AsUnitObservable();
			}
		}
		
		private bool IsDamage(string key) {
			return key == AvatarAnimationKeyType.Damage.ToStringValue() ||
				   key == AvatarAnimationKeyType.DamageLast.ToStringValue() ||
				   key == AvatarAnimationKeyType.EffectDamage.ToStringValue() ||
				   key == AvatarAnimationKeyType.EffectDamageLast.ToStringValue();
		}
		
		private IObservable<Unit> GetTargetsHitMotion(SkillEffectResultData skillEffectData, AnimationEffectTargetData animationEffect, BattleUnit operatorUnit) {
			List<IObservable<Unit>> animationList = new List<IObservable<Unit>>();
			
			// Units with Exists false are in neither list, and DieMotion sets that flag after a
			// death animation. Block and Miss go to blockedUnits, and every other hit type goes to
			// hitUnits.
			List<BattleUnit> blockedUnits = skillEffectData.TargetUnits
				.Where(x => x.Exists && IsMatchCondition(skillEffectData.GetHitType(x.UnitID), hitType => hitType == HitType.Block || hitType == HitType.Miss)).ToList();
			List<BattleUnit> hitUnits = skillEffectData.TargetUnits
				.Where(x => x.Exists && IsMatchCondition(skillEffectData.GetHitType(x.UnitID), hitType => hitType != HitType.Block && hitType != HitType.Miss)).ToList();
			
			// Hit units whose values are empty get no damage motion and no pinch voice, and their
			// VoicePlayBlockFlag stays as it was unless the pick below clears it.
			hitUnits.Where(x => !skillEffectData.GetValuesForUnit(x.UnitID).IsEmpty)
				.Foreach(target => {
					target.Avater.VoicePlayBlockFlag = true;
					animationList.Add(PlayDamageMotion(target));
					animationList.Add(PlayPinchVoice(target, skillEffectData.GetValuesForUnit(target.UnitID)));
				});
			
			// PlayBlockVoice and the null check below both allow for a null pick. The unit whose
			// flag is cleared is drawn from all hit units, so it can be one whose flag was never
			// set here.
			var blockTarget = GetAvatarToPlayVoiceRandomly(blockedUnits);
			animationList.Add(PlayBlockVoice(blockTarget));
			var removeBlockFlagUnit = GetAvatarToPlayVoiceRandomly(hitUnits);
			if (removeBlockFlagUnit != null) {
				removeBlockFlagUnit.Avater.VoicePlayBlockFlag = false;
            }
			// The list always holds the block-voice entry, so it is never empty.
			return animationList.WhenAll();
		}

		BattleUnit GetAvatarToPlayVoiceRandomly(List<BattleUnit> targetList) {
			return targetList.RandomOrDefaultForView();
		}

		private IObservable<Unit> PlayPinchVoice(BattleUnit target, ConsumableHitDataList hitDataList) {
			// HP is read as already reduced, so adding the damage back gives the HP before the
			// hit. The voice plays only when this hit moved HP from above a third of the maximum
			// to at or below it. With a maximum of 300, the threshold is 100: HP 90 after 30
			// damage was 120 before, so the voice plays; HP 90 after 5 damage was 95 before, so it
			// does not.
			float pinchThreshold = (float)target.Character.Status.HP.UpperLimit / 3;
			if ((float)target.Character.Status.HP > pinchThreshold)
				return Observable.ReturnUnit();
			
			float totalDamage = hitDataList.Values.Select(hitData => hitData.Quantity).Sum();
			float hpBeforeDamage = (float)target.Character.Status.HP + totalDamage;
			if (hpBeforeDamage <= pinchThreshold)
				return Observable.ReturnUnit();
			return Observable.ReturnUnit()
				.Do(_ => target.VoicePlayer.Play(VoiceType.Pinch));
		}

		private IObservable<Unit> PlayDamageMotion(BattleUnit target) {
			// A unit with a stop motion gets no animation. Otherwise, the damage animation plays
			// and then the unit returns to its wait motion.
			if (target.Avater.WaitingMotion.HasStopMotion) {
				return Observable.Empty<Unit>();
			}
			else {
				return Observable.Concat(
					target.Avater.PlayAsObservable(AvatarAnimationType.damage, voiceEventType: AvatarVoiceEventType.Default),
					target.Avater.WaitingMotion.PlayWaitMotionAsObservable());
			}
		}

		private IObservable<Unit> PlayBlockVoice(BattleUnit target) {
			if (target == null) {
				return Observable.ReturnUnit();
			}
			// The request is made when the pass subscribes, not when this method runs.
			return Observable.ReturnUnit().Do(_ => BattleVoiceJudgment.Instance.RequestVoicePlay(VoiceType.Block, target.UnitID));
		}
		
		private IObservable<Unit> RemoveExtraStateEffects(BattleUnit target) {
			return Observable.ReturnUnit()
				.Do(_ => target.Avater.WaitingMotion.RemoveAllEffects());
		}
		
		private IObservable<Unit> PlayDeadSoundEffect() {
			return Observable.ReturnUnit()
				.Do(_ => SoundPlayer.Instance.PlayJingle(JingleType.BattleCharaDead));
		}
		
		private bool IsMatchCondition(HitType hitType, System.Func<HitType, bool> condition) {
			return condition.Invoke(hitType);
		}
		
	}
}
