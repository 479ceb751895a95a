/*
 * Per-unit target source prototype with three flags, opponent, fellow and self. They are
 * serialized under those keys, and the prototype maps to TargetSource_Unit at run time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BattleStage.Scripts.Debug;
using Vexe.Runtime.Types;
using BattleStage.Scripts.Debug.Skill;
using BattleStage.Scripts.Debug.Skill.Edit;
using Vexe.Runtime.Extensions;

namespace Script.Debug.Skills.Prototypes
{
    [DisallowMultipleComponent]
    public class TS_Unit : PrototypeTargetSource
    {
        [SerializeField, Comment("相手パーティーのメンバーを対象にする"), OnChanged("OnToggleOpponent")] private bool _opponent = true;
        [SerializeField, Comment("同じパーティーのメンバーを対象にする"), OnChanged("OnToggleFellow")] private bool _fellow;
        [SerializeField, Comment("自分自身を対象にする ※Fellowに自分は含まれません"), OnChanged("OnToggleSelf")] private bool _self;
        [Show] private readonly TypeDescription Description = new TypeDescription("ユニット単位のソース");

        [DontSerialize, Hide] public override Type RuntimeType { get { return typeof(BattleStage.Scripts.Domain.Models.Selector.TargetSource_Unit); } }

        /// <summary>
        /// The callbacks keep at least one of the three flags true. Clearing fellow with the others
        /// off restores opponent, while clearing opponent or self with the others off restores
        /// fellow. For example, with only self ticked, unticking it sets fellow.
        /// </summary>
        private void OnToggleFellow(bool flag)      { if (!flag && !(_opponent || _self)) _opponent = true; }
        private void OnToggleOpponent(bool flag)    { if (!flag && !(_fellow || _self))   _fellow = true; }
        private void OnToggleSelf(bool flag)        { if (!flag && !(_opponent || _fellow)) _fellow = true; }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            var data = new Dictionary<string, object>()
            {
                {"opponent", _opponent},
                {"fellow", _fellow},
                {"self", _self},
            };
            return data;
        }
    }
}
