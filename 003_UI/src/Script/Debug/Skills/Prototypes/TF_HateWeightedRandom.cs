/*
 * Prototype for a target filter that picks up to a set number of units at random, weighted by hate
 * value. Its only option is that count, passed as an int under "count" to
 * TargetFilter_HateWeightedRandom.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Selector;
using UnityEngine;
using Vexe.Runtime.Types;

namespace Script.Debug.Skills.Prototypes
{
    /// <summary>
    /// ヘイト値を重み付けとした選択を行うフィルタ。
    /// 通常はフィルタの最後に配置する
    /// </summary>
    public class TF_HateWeightedRandom : PrototypeTargetFilter
    {

        [Show]
        private readonly TypeDescription Description =
            new TypeDescription("ヘイト値で重み付けしたランダム選択フィルタ\n通常は他のフィルタの最後にセットする");

        [Show]
        [Serialize]
        [Comment("最大抽選人数、この数以下にする")]
        [Range(1, 6)]
        [iSlider(1, 6)]
        [Customizable]
        private int _count = 1;

        [Hide]
        [DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(TargetFilter_HateWeightedRandom); }
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            return new Dictionary<string, object>
            {
                { "count", _count },
            };
        }
    }
}
