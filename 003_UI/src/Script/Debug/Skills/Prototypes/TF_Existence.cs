/*
 * Prototype for a target filter that selects units by whether they are alive or knocked out. It
 * sends a single bool under "exist" to TargetFilter_Existence.
 */
using System;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Debug.Skill.Values;
using BattleStage.Scripts.Domain.Models.Selector;
using Vexe.Runtime.Types;
using Vexe.Runtime.Extensions;
using Program.Scripts.Extensions;
using System.Collections.Generic;
using UnityEngine;

namespace Script.Debug.Skills.Prototypes
{
    /// <summary>
    /// ユニットの生存状態でフィルタリングするフィルタのプロトタイプ
    /// </summary>
    public class TF_Existence : PrototypeTargetFilter
    {
        [Show]
        private readonly TypeDescription Description = new TypeDescription("生死判定でフィルタリング");

        [Show]
        [Serialize]
        [Comment("生存者のみを選択するならOn/戦闘不能のみならOff")]
        private bool _exist = true;

        [Hide]
        [DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(TargetFilter_Existence); }
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            return new Dictionary<string, object>
            {
                { "exist", _exist },
            };
        }
    }
}
