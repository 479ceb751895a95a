/*
 * Prototype for a trigger that fires when a unit is knocked out. The inspector edits a target flag
 * mask and a popup choosing between the moment HP reaches zero and the point the knockout is
 * confirmed. GetSerializeParameters reduces the popup to a bool under "after" and flattens the
 * mask into a '|'-joined name string under "targets".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Debug.Skill.Values;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using Program.Scripts.Extensions;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    /// <summary>
    /// ターゲットが戦闘不能になったときのトリガータイプのプロトタイプ
    /// </summary>
    [Serializable]
    public class T_OnUnitDied : PrototypeEffectTrigger
    {
        [Show]
        [Serialize] private TypeDescription Description = new TypeDescription("キャラクターユニットが戦闘不能になった時のトリガー");

        [Show]
        [Serialize]
        [EnumMask]
        private E_Target _targets = E_Target.MYSEFT;

        [Show]
        [Serialize]
        [Comment("トリガ条件")]
        [Popup(new[] { TRIGGER_BEFORE, TRIGGER_AFTER })]
        private string _trigger = TRIGGER_AFTER;
        /// <summary>
        /// The label text is both what the popup shows and what gets stored, so changing a constant
        /// stops previously saved values from matching it.
        /// </summary>
        private const string TRIGGER_BEFORE = "HP0以下になる時";
        private const string TRIGGER_AFTER = "戦闘不能確定後";

        [Hide]
        [DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(Factory_OnUnitDiedHandler); }
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            var delimiter = new string('|', 1);
            var serializedCategories = _targets.SplitFlags().Select(x => x.ToString()).JoinString(delimiter);
            // Exact string comparison: only the after label gives true; the before label, or any
            // other text, gives false.
            var isAfterTrigger = _trigger.Equals(TRIGGER_AFTER);
            return new Dictionary<string, object>
            {
                { "after", isAfterTrigger },
                { "targets", serializedCategories }
            };
        }
    }
}
