/*
 * Editor prototype for an effect part that raises or lowers the success rate of applying negative
 * status changes in chosen categories. It serializes a signed ratio and the category tags, joined
 * by '|', and links to Behaviour_BadStateAffectRate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_BadStateAffectRate : PrototypeSkillEffectPart
    {
        [Show]
        [Serialize]
        private TypeDescription Description = new TypeDescription("特定のネガティブ状態変化の付与成功率を上げる");

        /// <summary>
        /// Ranges from -1 to 1. Positive values are a buff and negative values a debuff, per the
        /// inspector note, and the default is 0.5.
        /// </summary>
        [Show]
        [Serialize]
        [fSlider(-1, 1)]
        [Comment("比率（バフ + > 0 > - デバフ")]
        [Customizable]
        private float _ratio = 0.5f;

        [Show]
        [Serialize]
        [Comment("対象カテゴリタグ")]
        [PerItem]
        [Popup("PickTags")]
        [Display(Seq.Filter)]
        private List<string> _categories = new List<string>() { };

        /// <summary>
        /// Named by the Popup attribute on _categories as the source of choices for each list
        /// entry.
        /// </summary>
        private string[] PickTags()
        {
            return new string[0];
        }
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            var connector = $"{'|'}";
            // Tags are joined in list order, so ["A", "B"] is written as "A|B".
            var categories = _categories.Select(x => x).JoinString(connector);

            return new Dictionary<string, object>
            {
                {"ratio", _ratio}, {"categories", categories},
            };
        }

        [Hide]
        [DontSerialize]
        public override Type RuntimeType => typeof(Behaviour_BadStateAffectRate);
    }
}
