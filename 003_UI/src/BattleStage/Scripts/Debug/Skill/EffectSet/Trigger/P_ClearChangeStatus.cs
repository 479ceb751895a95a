/*
 * Configures an effect part that runs as Behaviour_ClearChangeStatus and prepares three settings
 * for serialization: a count, a list of effect-set prefabs and a list of category tags.
 * GetSerializeParameters writes the count as it is. It converts the prefabs to their effect-set
 * IDs through EffectSetsAsJsonable and wraps the tag list through CategoryTagsAsJsonable. The two
 * nested classes only give each list a named field (effectSetIds, categoryTags) in the serialized
 * form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using UnityEngine;
using Vexe.Runtime.Types;


namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_ClearChangeStatus : PrototypeSkillEffectPart
    {
        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "ステータス変化解除"
        );

        /// <summary>
        /// 個数
        /// </summary>
        [Show]
        [Serialize]
        [Comment("個数(0は対象を全解除)")]
        [Customizable]
        float _count = 1;

        /// <summary>
        /// 対象の効果セット
        /// </summary>
        [Show]
        [SerializeField]
        [Comment("解除対象の効果セット(prefab)")]
        [Vexe.Runtime.Types.Display(Seq.Readonly | Seq.PerItemRemove | Seq.PerItemDuplicate | Seq.Filter)]
        GameObject[] _effectSets;

        /// <summary>
        /// 解除タグ
        /// </summary>
        [Show]
        [Serialize, PerItem, Popup("PickTags")]
        [Comment("解除対象の効果種別")]
        [Vexe.Runtime.Types.Display(Seq.PerItemRemove)]
        List<string> _categoryTags;

        /// <summary>
        /// Supplies the choices for the Popup on _categoryTags; it returns an empty array, so the
        /// popup offers no entries.
        /// </summary>
        string[] PickTags() { return new string[0];}

        [Serializable]
        class EffectSetJsonData
        {
            public List<int> effectSetIds;
        }

        [Serializable]
        class CategoryJsonData
        {
            public List<string> categoryTags;
        }

        EffectSetJsonData EffectSetsAsJsonable()
        {
            // _effectSets must be assigned, and each prefab must carry a PrototypeEffectSet
            // component whose GetID().Value is read; IDs keep the array order, so prefabs A then B
            // give [idA, idB].
            List<int> e = _effectSets.Select(x => x.GetComponent<PrototypeEffectSet>().GetID().Value).ToList();
            return new EffectSetJsonData(){ effectSetIds = e};
        }

        CategoryJsonData CategoryTagsAsJsonable()
        {
            // The tag list is handed over by reference, not copied, so the wrapper sees the same
            // list object as _categoryTags.
            return new CategoryJsonData(){
                categoryTags = _categoryTags
            };
        }

        /// <summary>
        /// Type of behaviour
        /// </summary>
        [Hide, DontSerialize]
        public override Type RuntimeType { get { return typeof(Behaviour_ClearChangeStatus); } }

        /// <summary>Return serialize parameters.</summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            return new Dictionary<string, object>()
            {
                {"count", _count},
                {"effectsets", EffectSetsAsJsonable()},
                {"categorytags", CategoryTagsAsJsonable()}
            };
        }
    }
}
