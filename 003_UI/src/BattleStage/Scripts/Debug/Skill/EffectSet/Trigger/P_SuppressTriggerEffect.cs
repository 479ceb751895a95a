/*
 * An effect part that names category tags whose already-applied effects should not fire; its
 * RuntimeType is Behaviour_SuppressTriggerEffect. Its only parameter is the tag list, passed on as
 * one string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using Vexe.Runtime.Types;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_SuppressTriggerEffect : PrototypeSkillEffectPart
    {
        [Show, Serialize]
        private TypeDescription Description = 
            new TypeDescription("付与済みの指定効果の発動を無効化する");

        [Comment("対象カテゴリタグ")]
        [Show, Serialize, PerItem, Popup("PickTags"), Display(Seq.PerItemRemove)]
        private List<string> _categories = new List<string>();

        [Hide, DontSerialize]
        public override Type RuntimeType
        {
            get { return typeof(Behaviour_SuppressTriggerEffect); }
        }

        string[] PickTags()
        {
            return new string[] {};
        }

        /// <summary>
        /// The tags are joined with '|' into one string under the key categories, so ["fire",
        /// "ice"] becomes "fire|ice".
        /// </summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // JSONとしてエンコードできないので手動で|によるリスト分解を行います。
            var sep = new string('|', 1);
            var joinedTags = this._categories.Select(x => x).JoinString(sep);
            return new Dictionary<string, object>
            {
                { "categories", joinedTags }
            };
        }
    }
}
