/*
 * Configures Behaviour_PierceDefence, which the description says cancels the defence buffs and
 * damage reduction of chosen effects. GetSerializeParameters packs the category tags into one
 * delimited string.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using System.Linq;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;


namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_PierceDefence : PrototypeSkillEffectPart
    {
        /// <summary>
        /// Feeds the Popup on _categories; it returns an empty array, so the popup has no entries
        /// to pick.
        /// </summary>
        string[] PickTags() { return new string[0];}

        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "指定効果の防御バフとダメ減少を相殺する"
        );

        /// <summary>
        /// 対象カテゴリタグ
        /// </summary>
        [Show]
        [Serialize, PerItem, Popup("PickTags")]
        [Comment("対象カテゴリタグ")]
        [Vexe.Runtime.Types.Display(Seq.PerItemRemove)]
        List<string> _categories = new List<string>();

        /// <summary>
        /// Type of behaviour
        /// </summary>
        [Hide, DontSerialize]
        public override Type RuntimeType { get { return typeof(Behaviour_PierceDefence); } }

        /// <summary>Return serialize parameters.</summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // Builds a one-character separator string made of a single pipe.
            var splitter = new string('|', 1);
            // Joining with the pipe turns the tags [a, b] into "a|b"; an empty list gives an empty
            // string.
            var categories = _categories.Select(x => x).JoinString(splitter);

            return new Dictionary<string, object>()
            {
                {"categories", categories}
            };
        }
    }
}
