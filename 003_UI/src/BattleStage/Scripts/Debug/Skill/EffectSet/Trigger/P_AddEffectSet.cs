/*
 * Editor prototype for a skill effect part that grants an effect set. The designer picks a skill
 * prefab and an effect-set prefab. Serialization resolves the pair to the effect set's index
 * within that skill. Each reference and component is checked in turn, and any gap or mismatch
 * throws MissingReferenceException, so GetSerializeParameters never returns an index it could not
 * resolve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_AddEffectSet : PrototypeSkillEffectPart
    {
        [Show]
        [Serialize]
        [Comment("付与する効果セットが紐付けられたスキル(prefab)")]
        [Customizable]
        private GameObject SkillPrefab;

        /// <summary>
        /// Per the tooltip, a TargetSelector on the granted set treats Me as the original skill
        /// owner, while leaving it empty reuses the triggering effect's targets.
        /// </summary>
        [Show]
        [Serialize]
        [Comment("付与する効果セット(prefab), IsDelay=true にしてください")]
        [Customizable]
        [TooltipVFW("付与対象の効果セットに TargetSelector を付けた場合、Me=元スキル所持者 になります。TargetSelector を空にしておくと、発動元のターゲットと同じターゲットに適用されます。")]
        private GameObject EffectSet;

        [Show]
        [Serialize]
        private TypeDescription Description = new TypeDescription("指定効果セット付与");

        /// <summary>
        /// Matches by GUID. The skill's effect sets from GetEffectSets are put in a list, and the
        /// first entry whose GUID equals the chosen prefab's PrototypeEffectSet GUID gives the
        /// index. If it is second in the list, the result is 1.
        /// </summary>
        private int GetEffectSetIndex()
        {
            if (SkillPrefab == null) throw new MissingReferenceException("SkillPrefabが設定されていません");
            var skillScript = SkillPrefab.GetComponent<PrototypeAutoSkill>();
            // The auto-skill component is tried first, and the active-skill component is tried
            // only when no auto-skill component is found.
            if (skillScript == null) skillScript = SkillPrefab.GetComponent<PrototypeActiveSkill>();
            if (skillScript == null) throw new MissingReferenceException("指定されたPrefabにPrototypeActiveSkillまたはPrototypeAutoSkillがアタッチされていません");

            if (EffectSet == null) throw new MissingReferenceException("EffectSetが設定されていません");
            var effectSet = EffectSet.GetComponent<PrototypeEffectSet>();
            if (effectSet == null) throw new MissingReferenceException("指定されたPrefabにPrototypeEffectSetがアタッチされていません");
            var result = skillScript.GetEffectSets().ToList().FindIndex(x => x.GUID.Equals(effectSet.GUID));
            // FindIndex returns -1 when no GUID matches, and that case becomes an exception
            // instead of a serialized value.
            if (result == -1) throw new MissingReferenceException("指定のEffectSetのPrefabは指定のスキルprefabに含まれていません");
            return result;
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            return new Dictionary<string, object>()
            {
                {"effectsetindex", GetEffectSetIndex()}
            };
        }

        [Hide]
        [DontSerialize]
        public override Type RuntimeType => typeof(Behaviour_AddEffectSet);
    }
}
