/*
 * Debug asset listing equipment effects; ConvertEquipmentEffects has each listed effect build its
 * runtime effect and collects them into a new EquipmentEffects.
 */
using BattleStage.Scripts.Domain.Models.Skill.PseudoSkill;
using System.Collections.Generic;
using UnityEngine;

namespace BattleStage.Scripts.Debug.Equipment
{
    /// <summary>
    /// (デバッグ用)
    /// 装備品を定義します
    /// </summary>
    public class DebugEquipment : ScriptableObject
    {
        /// <summary> 装備品が持つ特殊効果 </summary>
        [Header("装備エフェクト")] public List<BaseDebugEquipmentEffect> Effects;

        /// <summary>
        /// このインスタンスに定義された情報を基に、装備効果のインスタンスを作成
        /// </summary>
        /// <returns></returns>
        public EquipmentEffects ConvertEquipmentEffects()
        {
            EquipmentEffects effect = new EquipmentEffects();

            // Effects and every element in it must be non-null, since ForEach and
            // MakeEquipmentEffect are called on them directly; effects are added in list order.
            Effects.ForEach(x => effect.AddEffect(x.MakeEquipmentEffect()));

            return effect;
        }
    }
}
