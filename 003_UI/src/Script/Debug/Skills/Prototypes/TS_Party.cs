/*
 * Target source prototype for party skills that picks the opposing party, the own party, or both;
 * it maps to TargetSource_Party at run time.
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
    public class TS_Party : PrototypeTargetSource
    {
        [SerializeField, Comment("相手パーティーのメンバーを対象にする"), OnChanged("OnToggleOpponent")] private bool _opponent = true;
        [SerializeField, Comment("同じパーティーのメンバーを対象にする"), OnChanged("OnToggleFellow")] private bool _fellow;
        [Show] private readonly TypeDescription Description = new TypeDescription("パーティースキル用ソース");

        [DontSerialize, Hide] public override Type RuntimeType { get { return typeof(BattleStage.Scripts.Domain.Models.Selector.TargetSource_Party); } }

        /// <summary>
        /// The inspector change callbacks keep at least one flag set. Clearing fellow while
        /// opponent is off turns opponent back on, and clearing opponent while fellow is off turns
        /// fellow on. For example, starting from the default of opponent only, unticking opponent
        /// sets fellow.
        /// </summary>
        private void OnToggleFellow(bool flag)     { if (!flag && !_opponent) _opponent = true; }
        private void OnToggleOpponent(bool flag)   { if (!flag && !_fellow)   _fellow = true; }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            var data = new Dictionary<string, object>()
            {
                {"opponent", _opponent},
                {"fellow", _fellow},
            };
            return data;
        }
    }
}
