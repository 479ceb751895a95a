/*
 * Editor prototype for a skill effect part that adds turns to, or removes turns from, a skill's
 * recast time; it serializes the signed amount under "turns" and links to
 * Behaviour_AddSkillRecastTurns.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_AddSkillRecastTurns : PrototypeSkillEffectPart
    {
        /** <summary>スキルリキャスト経過ターン数が加算される．負数である場合は減算する（クールタイム短縮）</summary> */
        [Show]
        [Serialize]
        [Comment("リキャストターン増加量（マイナスで減少")]
        [Customizable]
        private int _turns;

        [Show]
        [Serialize]
        private TypeDescription Description = new TypeDescription("スキルクールタイムを加減算する");

        /// <summary>
        /// The sign is kept as entered, so -2 is written as -2; no slider bounds the value, and 0
        /// is the unset default.
        /// </summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            
            return new Dictionary<string, object>()
            {
                {"turns", _turns}
            };

        }

        [Hide]
        [DontSerialize]
        public override Type RuntimeType => typeof(Behaviour_AddSkillRecastTurns);
    }
}
