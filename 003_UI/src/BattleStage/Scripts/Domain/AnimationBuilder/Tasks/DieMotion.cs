/*
 * Plays the deaths reported in the snapshots whose animation timing passes the given filter. Each
 * Event_UnitDied becomes a death animation with the unit's drop item, all of these run in
 * parallel, and one death jingle plays when the group is subscribed. After its animation, each
 * unit is marked as not existing and its waiting effects are removed, which keeps it out of
 * DamageMotion's later target lists.
 */
using System;
using System.Linq;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Item;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Sound;
using BattleStage.Scripts.Utils;
using UI.Scripts.Sound;
using UniRx;
using Vexe.Runtime.Extensions;
using Object = UnityEngine.Object;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks {
	// The namespace Domain.BattleUnit hides the BattleUnit component class here.
	using BattleUnit = BattleStage.Scripts.Controller.BattleUnit;
	public class DieMotion : ITemporalTask<Func<AttackAnimationTiming, bool>> {
		public IObservable<Unit> Create(AnimationRequestData requestData, Func<AttackAnimationTiming, bool> timingFilter) {
			var snapshotList = requestData.SnapshotDictionary
				.Where(x => timingFilter(x.Key))
				.Select(x => x.Value)
				.ToList();
			if (snapshotList.IsEmpty())
				return Observable.Empty<Unit>();
			var events = snapshotList
				.SelectMany(x => x.DomainEvents.RemoveAllAndGet(ev => ev is Event_UnitDied))
				.Select(x => (Event_UnitDied)x);
			// The event query is lazy, and ToArray runs it once here, so the DomainEvents calls
			// happen while the task is built.
			var queue = events
				.Select(x => CreateForUnit(requestData.EffectTarget, x))
				.ToArray();
			if (queue.Length == 0)
				return Observable.Empty<Unit>();
			return Observable.WhenAll(queue)
				.DoOnSubscribe(() => SoundPlayer.Instance.PlayJingle(JingleType.BattleCharaDead));
		}

		private IObservable<Unit> CreateForUnit(AnimationEffectTargetData targetData, Event_UnitDied domEvent) {
			// The unit and its drop item are looked up when the task is built, but the animation
			// itself waits until subscription.
			var target = BattleUnit.FindByID(domEvent.TargetUnit.UnitID);
			var dropItems = FindDropItem(targetData, target.UnitID);
			return Observable.Defer(() => {
				return Observable.Concat(target.PlayDeathAnimationAsObservable(dropItems),
					Observable.ReturnUnit()
						.Do(_ => {
							target.Exists = false;
							target.Avater.WaitingMotion.RemoveAllEffects();
						}));
			});
		}

		private DropItem FindDropItem(AnimationEffectTargetData targetData, UnitID unitId) {
			if (targetData == null || targetData.DropItemMap == null) {
				return null;
			}

			// When no key matches, the result is the default pair's Value.
			return targetData.DropItemMap.FirstOrDefault(x => x.Key.UnitID == unitId).Value;
		}
	}
}
