/*
 * Filter prototype that orders candidates by remaining HP ratio and keeps a set number of them; at
 * run time it maps to TargetFilter_HPRatioOrder.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Debug.Skill.Edit;
using Vexe.Runtime.Types;

namespace Script.Debug.Skills.Prototypes
{
    public class TF_HPRatioOrder : PrototypeTargetFilter
    {
        [Serialize, Show, Comment("高い順ならOn／低い順ならOff")] private bool _fromHighest;
        [Serialize, Show] private readonly TypeDescription Description = new TypeDescription("残HP率が高い/低い順に選択する");
        /// <summary>
        /// The inspector limits the count to 1 through 6; the default is one target.
        /// </summary>
        [Serialize, Show, Customizable, Comment("人数"), iMin(1), iMax(6)] private int _count = 1;

        [DontSerialize, Hide]
        public override Type RuntimeType
        {
            get { return typeof(BattleStage.Scripts.Domain.Models.Selector.TargetFilter_HPRatioOrder); }
        }

        /// <summary>
        /// The parameter keys are fromHighest and count; a fromHighest value of true means the
        /// highest HP ratio comes first.
        /// </summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            var data = new Dictionary<string, object>()
            {
                {"fromHighest", _fromHighest},
                {"count", _count},
            };
            return data;
        }
    }
}
