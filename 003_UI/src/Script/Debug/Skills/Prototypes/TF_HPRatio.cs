/*
 * Prototype for a target filter that selects units whose remaining HP ratio meets a condition. A
 * ratio from the slider and a comparison label from the popup are passed unchanged under
 * "percentage" and "condition" to TargetFilter_HPRatio.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Selector;
using Vexe.Runtime.Types;

namespace Script.Debug.Skills.Prototypes
{
    public class TF_HPRatio : PrototypeTargetFilter
    {
        [Show]
        [Serialize]
        [fSlider(0.0f, 1.0f)]
        [Comment("比較するパーセンテージ値")]
        private float _percentage;

        [Show]
        [Serialize]
        [Popup(new string[] { "以上", "以下", "未満", "より多い" })]
        [Comment("比較する条件")]
        private string _condition;

        [Show]
        [Serialize] private readonly TypeDescription Description =
            new TypeDescription("残りのHPの割合が、条件に一致するユニットを選択します");
        
        [Hide]
        [DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(TargetFilter_HPRatio); }
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            return new Dictionary<string, object>
            {
                { "percentage", _percentage },
                { "condition", _condition },
            };
        }
    }
}
