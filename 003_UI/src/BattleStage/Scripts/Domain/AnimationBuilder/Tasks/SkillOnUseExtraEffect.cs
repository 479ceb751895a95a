/*
 * Plays each skill result's on-use extra effect on the avatars involved. Effects flagged to show
 * on the operator play on the skill user. The rest are grouped per target unit, so a unit reached
 * by several results plays all of them in one call. Every playback runs at the same time, and the
 * returned observable completes once all have finished.
 */
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Effect.ExtraState;
using BattleStage.Scripts.View;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    /// <summary>
    /// スキル使用時に発動する追加効果アニメーション
    /// </summary>
    public class SkillOnUseExtraEffect : ITemporalTask
    {
        public IObservable<Unit> Create(AnimationRequestData requestData)
        {
            //オペレータ毎の発動リストを構築
            var effectsMap = new Dictionary<BattleStage.Scripts.Controller.BattleUnit, List<ActivateEffectSetting>>();
            // Both results with no on-use effect and those shown on the operator are left out of
            // the per-target map; operator effects are gathered separately below.
            requestData.SkillData.SkillResultDataList.Foreach(data =>
            {
                //発動しないデータはスキップ
                if (data.OnUseExtraEffect == null || data.OnUseExtraEffect.ShowOnOperator)
                {
                    return;
                }

                //この効果がかかるターゲット毎のリストに効果を入れる
                data.TargetUnits.Foreach(unit =>
                {
                    //キーがなければ作る
                    var list = GetList(effectsMap, unit);

                    list.Add(data.OnUseExtraEffect);
                });
            });

            //オペレータ数分の発動アニメ同時処理を作成
            var actions = new List<IObservable<Unit>>();
            // Each unit's playback is wrapped in Defer, so PlayOnUseEffects is not called until
            // WhenAll subscribes. For example, two results that target the same unit become one
            // entry with a two-element list.
            actions.AddRange(effectsMap.Select(x =>
            {
                return Observable.Defer(() =>
                {
                    return x.Key.Avater.WaitingMotion.PlayOnUseEffects(x.Value);
                });
            }));

            //スキル使用オペレータに表示する効果を実行
            var operatorUnit = requestData.EffectTarget.OperatorUnit;
            var effects = requestData.SkillData.SkillResultDataList
                            .Select(x => x.OnUseExtraEffect)
                            .Where(x => x != null && x.ShowOnOperator);
            // effects is a lazy query, evaluated only when the playback enumerates it. The
            // operator action is added even when it yields no effects.
            actions.Add(Observable.Defer(() => operatorUnit.Avater.WaitingMotion.PlayOnUseEffects(effects)));

            return Observable.WhenAll(actions);
        }

        /// <summary>
        /// キーに対するリストを取得する。無ければリストを作る
        /// </summary>
        private List<ActivateEffectSetting> GetList(Dictionary<BattleStage.Scripts.Controller.BattleUnit, List<ActivateEffectSetting>> map, BattleStage.Scripts.Controller.BattleUnit unit)
        {
            List<ActivateEffectSetting> list;
            if (map.TryGetValue(unit, out list) == false)
            {
                list = new List<ActivateEffectSetting>();
                map[unit] = list;
            }

            return list;
        }
    }
}
