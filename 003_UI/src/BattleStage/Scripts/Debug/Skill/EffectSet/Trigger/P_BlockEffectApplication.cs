/*
 * Editor prototype for an effect part that nullifies the application of chosen effect categories,
 * according to its description once per activation. It serializes the category tags as one
 * '|'-joined string and links to Behaviour_BlockEffectApplication.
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
    public class P_BlockEffectApplication : PrototypeSkillEffectPart
    {
        /// <summary>
        /// Category tags of the effects to nullify, each picked through the PickTags popup.
        /// </summary>
        [Show]
        [Serialize]
        [Comment("無効対象の効果種別")]
        [PerItem]
        [Popup("PickTags")]
        [Display(Seq.Filter)]
        private List<string> _categories;
        
        /// <summary>
        /// The inspector note recommends pairing this part with T_OnTargetGetEffectSet.
        /// </summary>
        [Show]
        [Serialize]
        [Comment("発動ごとに一回だけ有効。T_OnTargetGetEffectSet使用推奨")]
        private TypeDescription Description = new TypeDescription("指定の効果付与を発動ごとに一回無効化する");

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            var connector = $"{'|'}";
            // Tags are joined in list order, so ["A", "B"] is written as "A|B".
            var categories = _categories.Select(x => x).JoinString(connector);

            return new Dictionary<string, object>
            {
                {"categories", categories}
            };
        }

        private string[] PickTags()
        {
            return new string[0];
        }

        [Hide]
        [DontSerialize]
        public override Type RuntimeType => typeof(Behaviour_BlockEffectApplication);
    }
}
