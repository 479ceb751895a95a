/*
 * Plays the on-hit part of a skill animation for the targets of one skill result. Each Effect or
 * EffectLast key raised by the operator avatar's animation starts a round of recovery or revive
 * voices, status icon refreshes and per-target hit effects. The stream completes once the round
 * for EffectLast has finished. Burst motions skip the animation events and only refresh icons.
 * Voices are grouped by hit type so that several healed units share one chosen voice, and targets
 * holding an all-target view effect get no separate hit effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Extensions;
using UniRx;
using UnityEngine;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.Common;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Effect;
using BattleStage.Scripts.Utils;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    using BattleUnit = BattleStage.Scripts.Controller.BattleUnit;

    public class HitEffect : ITemporalSkillEffectTask
    {
        public IObservable<Unit> Create(AnimationRequestData requestData, SkillEffectResultData skillEffectData)
        {
            // Burst motions raise no Effect keys to wait for, so the task refreshes icons and
            // completes at once.
            if (requestData.AvatarMotionType == AvatarMotionType.Burst)
            {
                return GetTargetsEffectOracleAssist(skillEffectData);
            }

            var operationAvatar = requestData.EffectTarget.OperatorUnit.Avater;
            // SelectMany runs a full effect round for each key and maps its completion back to
            // that key, so TakeWhile sees EffectLast only after its round ends; TakeWhile then
            // completes without emitting it. Example: keys Effect, Effect, EffectLast give two
            // Unit values and three effect rounds.
            return operationAvatar.OnNotifyAnimationEventAsObservable()
                                  .Where(IsEffect)
                                  .SelectMany(x => GetTargetsEffect(skillEffectData).Select(_ => x))
                                  .TakeWhile(x => x != AvatarAnimationKeyType.EffectLast.ToStringValue())
                                  .AsUnitObservable();
        }

        /// <summary>
        /// エフェクト再生トリガーの文字列かを返す
        /// </summary>
        private bool IsEffect(string key)
        {
            return key == AvatarAnimationKeyType.Effect.ToStringValue() || key == AvatarAnimationKeyType.EffectLast.ToStringValue();
        }

        private IObservable<Unit> GetTargetsEffect(SkillEffectResultData skillEffectData)
        {
            var waitObserver = new List<IObservable<Unit>>();

            // サウンドの再生
            waitObserver.Add(GetTargetHitSoundEffect(skillEffectData));

            // ヒットエフェクトの再生
            foreach (var targetUnit in skillEffectData.TargetUnits)
            {
                var hitType = skillEffectData.GetHitType(targetUnit.UnitID);

                // ダメージ、回復数値の表示に合わせてアイコンを更新
                targetUnit.UpdateUnitStatusIcon();

                // AIのスキル適用前通知を更新に合わせてアイコンを更新する
                targetUnit.NotifySelectActiveSkillState();

                // A target whose avatar already carries an all-target effect (AllEffectFlag) is
                // left to that effect and gets no separate hit effect here, though its icons were
                // still refreshed above.
                if (targetUnit.Avater.ViewEffectList.Any(x => x.Item1.AllEffectFlag)) continue;

                waitObserver.Add(targetUnit.Avater.PlayHitEffectToTarget(hitType));
            }

            // The sound observable and every hit effect run in parallel; the round ends when all
            // of them have completed.
            return Observable.WhenAll(waitObserver);
        }

        private IObservable<Unit> GetTargetsEffectOracleAssist(SkillEffectResultData skillEffectData)
        {
            foreach (var targetUnit in skillEffectData.TargetUnits)
            {
                // ダメージ、回復数値の表示に合わせてアイコンを更新
                targetUnit.UpdateUnitStatusIcon();

                // AIのスキル適用前通知を更新に合わせてアイコンを更新する
                targetUnit.NotifySelectActiveSkillState();
            }
            return Observable.ReturnUnit();
        }

        /// <summary>
        /// ターゲットへのヒットサウンドを再生する
        /// </summary>
        private IObservable<Unit> GetTargetHitSoundEffect(SkillEffectResultData skillEffectData)
        {
            // 再生するサウンドが同一の場合を考慮して、再生するサウンドをまとめる
            var hitTypeDict = new Dictionary<HitType, List<IObservable<Unit>>>();

            foreach (var targetUnit in skillEffectData.TargetUnits)
            {
                var hitType = skillEffectData.GetHitType(targetUnit.UnitID);

                var effect = GetSoundEffectEvent(targetUnit, hitType);

                if (effect == null) continue;

                if (hitTypeDict.ContainsKey(hitType))
                {
                    hitTypeDict[hitType].Add(effect);
                }
                else
                {
                    hitTypeDict.Add(hitType, new List<IObservable<Unit>> { effect });
                }
            }

            // Heal groups are narrowed by BattleHelper.RandomForView to a single observable, while
            // every other group plays all its voices. Example: three healed units and one revived
            // unit give one recovery voice and one revive voice.
            return Observable.WhenAll(hitTypeDict.Select(x =>
            {
                return x.Key == HitType.Heal ?
                    BattleHelper.RandomForView<IObservable<Unit>>(x.Value) :
                    Observable.WhenAll(x.Value);
            }));
        }

        private IObservable<Unit> GetSoundEffectEvent(BattleUnit unit, HitType hitType)
        {
            switch (hitType)
            {
                case HitType.Heal:
                    // The voice plays inside Do, so only observables that are subscribed make a
                    // sound; Heal entries that are not picked stay silent.
                    return Observable.ReturnUnit().Do(_ => unit.VoicePlayer.Play(VoiceType.Recovery));
                case HitType.Resurrection:
                    return Observable.ReturnUnit().Do(_ => unit.VoicePlayer.Play(VoiceType.Revive));
                case HitType.Normal:
                case HitType.Critical:
                case HitType.Block:
                case HitType.Miss:
                    // Hit types without a voice return null, which the caller skips.
                    return null;
                default:
                    return null;
            }
        }
    }
}
