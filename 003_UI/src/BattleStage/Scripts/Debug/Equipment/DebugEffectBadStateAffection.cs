/*
 * Debug equipment effect that changes bad-state rates for a list of category tags, built from
 * inspector values; MakeEquipmentEffect reads the chosen parameter and percentage and returns one
 * of two behaviour objects.
 */
using BattleStage.Scripts.Domain.Models.Skill.PseudoSkill;
using System.Collections.Generic;
using UnityEngine;
using Vexe.Runtime.Types;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;

namespace BattleStage.Scripts.Debug.Equipment
{
    /// <summary>
    /// (デバッグ用)
    /// 装備時に異常状態への耐性の変更を行うエフェクトを定義します
    /// </summary>
    public class DebugEffectBadStateAffection : BaseDebugEquipmentEffect
    {
        /// <summary> 影響を与えるパラメータ </summary>
        [HeaderVFW("作用対象"), Popup("耐性率", "成功率")] public string parameter = "耐性率";

        /// <summary> 何％影響を与えるか </summary>
        [Show, SerializeField, iSlider(0, 100), HeaderVFW("増加％")]
        public int Percentage = 10;

        /// <summary> 影響を与える異常のカテゴリ </summary>
        [Show, SerializeField, PerItem, Popup("PickTags"), Display(Seq.Filter)]
        private List<string> _categories = new List<string>();

        /// <summary>
        /// カテゴリのリストを取得
        /// </summary>
        /// <returns></returns>
        private string[] PickTags()
        {
            return new string[] { };
        }

        /// <summary>
        /// このインスタンスに定義された情報を基に、装備機能のインスタンスを作成
        /// </summary>
        /// <returns></returns>
        public override IEquipmentEffect MakeEquipmentEffect()
        {
            IEquipmentEffect effect;

            // Only "耐性率" selects the resist-rate behaviour; "成功率" and any other string fall to the
            // default branch and produce the affect-rate behaviour.
            switch (parameter)
            {
                case "耐性率":
                    // The percentage becomes a ratio, e.g. the default 10 gives 0.1f; the same
                    // category list instance is handed over in both branches.
                    effect = new Behaviour_EquipmentBadStateResistRate(ratio: this.Percentage / 100f,
                        categoryTags: _categories);
                    break;
                default:
                    effect = new Behaviour_EquipmentBadStateAffectRate(ratio: this.Percentage / 100f,
                        categoryTags: _categories);
                    break;
            }

            return effect;
        }
    }
}
