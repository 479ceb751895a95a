/*
 * Shows the visuals for a status effect that a skill applied. In a normal motion it waits for the
 * operator avatar's first animation event keyed Effect or EffectLast; in a burst motion it runs
 * the target work directly. For each target it plays the debuff voice on bad states, shows the
 * start effect, registers the continuous effect on the waiting motion and posts the status fly
 * text. Display data is looked up by effect set ID in the BattleController's ExtraStateInfos. A
 * missing entry is logged and nothing is shown.
 */
using Program.Scripts.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Effect.ExtraState;
using BattleStage.Scripts.Utils;
using BattleStage.Scripts.View;
using UI.Scripts.Parts.BattleStatusFlyText;
using UniRx;
using UnityEngine;
using Assets.BattleStage.Scripts.Utils;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    /// <summary>
    /// ステータス効果のエフェクトを再生
    /// </summary>
    public class StatusEffect : ITemporalSkillEffectTask
    {
        public IObservable<Unit> Create(AnimationRequestData requestData, SkillEffectResultData skillEffectData)
        {
            // Defer delays the lookup and the per-target actions until subscription.
            if (requestData.AvatarMotionType == AvatarMotionType.Burst)
            {
                // バーストモーション時は下記のコードは実行しない。
                // バーストモーション内で同等の処理を行っているため。
                return Observable.Defer(() => GetTargetsEffect(skillEffectData));
            }
            var operatorAvatar = requestData.EffectTarget.OperatorUnit.Avater;
            // SelectMany runs the target effects on the first matching key. Take(1) then ends the
            // stream after they emit, so later Effect keys in the same motion do not replay them.
            return operatorAvatar.OnNotifyAnimationEventAsObservable()
                             .Where(IsEffect)
                             .SelectMany(x => GetTargetsEffect(skillEffectData).Select(_ => x))
                             .Take(1)
                             .AsUnitObservable();
        }

        /// <summary>
        /// 「Effect」or「EffectLast」のアニメーションキー
        /// </summary>
        private bool IsEffect(string key)
        {
            return key == AvatarAnimationKeyType.Effect.ToStringValue() || key == AvatarAnimationKeyType.EffectLast.ToStringValue();
        }

        /// <summary>
        /// 影響を受けたオペレータ全員に
        /// エフェクトを再生する情報を渡す
        /// </summary>
        private IObservable<Unit> GetTargetsEffect(SkillEffectResultData skillEffectData)
        {
            var actions = new List<IObservable<Unit>>();
            ExtraStateStaticInfo stateInfo;
            // A missing entry is logged and yields a single Unit, so the calling chain still goes
            // on without any visuals.
            if (SingletonMonoBehaviour<BattleController>.Instance.ExtraStateInfos.TryGetValue(skillEffectData.EffectSetID, out stateInfo) == false)
            {
                BattleLogger.Log.Info(() =>
                {
                    return string.Format("効果セットID={0}の表示情報は登録されていません", skillEffectData.EffectSetID);
                }, skillEffectData.EffectSetID);
                return Observable.ReturnUnit();
            }

            // Only the first Add entry and the first Continue entry are used. Either may be null,
            // which CheckStatusEffect tolerates.
            var startEffect = stateInfo.ExtraStateEffect
                .FirstOrDefault(x => x.EffectViewType == EffectViewType.Add);
            var continueEffect = stateInfo.ExtraStateEffect
                .FirstOrDefault(x => x.EffectViewType == EffectViewType.Continue);

            foreach (var target in skillEffectData.TargetUnits)
            {
                // Copied to a local so that each deferred action captures its own unit.
                var target1 = target;
                actions.Add(Observable.Create<Unit>(observer =>
                {
                    if (skillEffectData.Category.IsBadState())
                    {
                        target1.VoicePlayer.Play(VoiceType.Debuff);
                    }

                    // CheckStatusEffect skips units that no longer exist, but the voice and fly
                    // text above and below still run for them.
                    CheckStatusEffect(target1, skillEffectData.EffectSetID, startEffect, continueEffect);
                    var param = new StatusFlyTextParam(skillEffectData.Category, stateInfo.Name);
                    target1.NotifyApplyStatus(param);

                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                    return Disposable.Create(() =>
                    {
                        UnityEngine.Debug.Log("StatusEffect");
                    });
                }));
            }

            return Observable.WhenAll(actions);
        }

        /// <summary>
        /// 開始エフェクトの表示と継続エフェクトの登録を行う
        /// </summary>
        private void CheckStatusEffect(BattleStage.Scripts.Controller.BattleUnit target, EffectSetInstanceID effectSetId, ActivateEffectSetting startEffect, ActivateEffectSetting continueEffect)
        {
            // Returning here on a missing unit or a missing start effect also skips registering
            // the continuous effect.
            if (!target.Exists || startEffect == null)
            {
                return;
            }

            var setting = startEffect.LoadPrefab();
            if (setting == null)
            {
                LogFirstError(target.Avater, startEffect);
            }
            else
            {
                SingletonMonoBehaviour<BattleController>.Instance.EffectLayerController.DisplayCommonEffect(target.Avater, setting.gameObject, setting.PositionType, setting.IsFront);
            }
            // The continuous effect is registered under the effect set ID even when the start
            // prefab failed to load.
            if (continueEffect != null)
            {
                target.Avater.WaitingMotion.AddExtraSetting(effectSetId, continueEffect);
            }
        }

        /// <summary>
        /// Static, so it is shared by every instance for the life of the process; each failing
        /// resource path is reported only once.
        /// </summary>
        private static readonly Dictionary<string, bool> _failedNames = new Dictionary<string, bool>();

        //ロードに失敗した場合、リソース毎に初回のみエラーを表示する
        private static void LogFirstError(MonoBehaviour related, ActivateEffectSetting setting)
        {
            var resourcePath = setting.EffectResource;
            if (_failedNames.ContainsKey(resourcePath))
            {
                return;
            }

            ResourceError.Show(related, resourcePath + "が読み込めませんでした");
            _failedNames[resourcePath] = true;
        }
    }
}
