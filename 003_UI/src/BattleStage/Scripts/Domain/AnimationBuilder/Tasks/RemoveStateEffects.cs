/*
 * Ends persistent state effects on avatars. From the request's snapshots whose timing passes the
 * given filter, it takes every Event_PersistentStateEnd domain event. For each event, it removes
 * the matching effect set from the target unit's waiting motion. All removals run when the
 * returned observable is subscribed.
 */
using System;
using System.Linq;
using Vexe.Runtime.Extensions;
using UniRx;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Utils;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    using BattleUnit = BattleStage.Scripts.Controller.BattleUnit;

    public class RemoveStateEffects : ITemporalTask<Func<AttackAnimationTiming, bool>>
    {
        public IObservable<Unit> Create(AnimationRequestData requestData, Func<AttackAnimationTiming, bool> timingFilter)
        {
            // スキル発動直後処理、ダメージ後処理、スキル終了後処理の内、条件に当てはまるタイミングのスナップショットのみ抽出
            var snapshotsRequiringEffectRemoval = requestData.SnapshotDictionary
                .Where(x => timingFilter(x.Key))
                .Select(x => x.Value)
                .ToList();

            // With no matching snapshot the task completes immediately without emitting.
            if (snapshotsRequiringEffectRemoval.IsEmpty())
                return Observable.Empty<Unit>();

            // Event_PersistentStateEnd イベントを探す
            return snapshotsRequiringEffectRemoval.
                SelectMany(x => x.DomainEvents.RemoveAllAndGet(ev => ev is Event_PersistentStateEnd))
                .Select(x => CreateForUnit((Event_PersistentStateEnd) x)).
                WhenAll();
        }

        /// <summary>
        /// キャラクター個別の状態異常エフェクトの終了
        /// </summary>
        private IObservable<Unit> CreateForUnit(Event_PersistentStateEnd domEvent)
        {
            // Events without a target unit ID produce nothing.
            if (domEvent.TargetUnitID == null) return Observable.Empty<Unit>();

            // 対象ユニットの取り出し
            // BattleUnitが取得できない時には無視する
            var target = BattleUnit.FindByID(domEvent.TargetUnitID);
            
            return Observable.ReturnUnit().Do(_ =>
            {
                if (target == null) return;
                if (target.Avater == null) return;
                if (target.Avater.WaitingMotion == null) return ;
                
                target.Avater.WaitingMotion.RemoveEffect(domEvent.EffectSetID);
            });
        }
    }
}
