/*
 * Debug equipment buff that raises one unit status parameter either by a fixed amount or by a
 * percentage. The change hooks keep the two amounts exclusive, and MakeEquipmentEffect picks the
 * rate or fixed behaviour from IsRate.
 */
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Skill.PseudoSkill;
using BattleStage.Scripts.Domain.Models.Status;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Equipment
{
    /// <summary>
    /// (デバッグ用)
    /// 装備時のバフを定義します
    /// </summary>
    [DefineCategory("Quantity")]
    public class DebugEffectBuff : BaseDebugEquipmentEffect
    {
        /// <summary> 上昇対象のパラメータ </summary>
        [Show, SerializeField, HeaderVFW("上昇対象パラメータ")]
        public UnitStatusParameterType ParameterType;

        /// <summary> 割合上昇かどうか </summary>
        [Show, SerializeField, HeaderVFW("割合上昇かどうか")]
        public bool IsRate;

        /// <summary> 上昇量（加算） </summary>
        [Show, SerializeField, HeaderVFW("上昇量（加算）"), fSlider(0, 999999), Category("Quantity"), OnChanged("QuantityChanged")]
        public float Quantity = 10f;

        /// <summary> 上昇量（割合） </summary>
        [Show, SerializeField, HeaderVFW("上昇量（割合）"), iSlider(0, 100), Category("Quantity"), OnChanged("PercentageChanged")]
        public int Percentage = 10;

        /// <summary>
        /// このインスタンスに定義された情報を基に、装備機能のインスタンスを作成
        /// </summary>
        /// <returns></returns>
        public override IEquipmentEffect MakeEquipmentEffect()
        {
            IEquipmentEffect effect;

            if (IsRate)
            {
                // Rate mode divides the percentage by 100, so 25 becomes 0.25f; Quantity is
                // ignored in this branch.
                effect = new Behaviour_EquipmentRateBuff(ParameterType, Percentage / 100f);
            }
            else
            {
                effect = new Behaviour_EquipmentFixedBuff(ParameterType, Quantity);
            }

            return effect;
        }

        /// <summary>
        /// Runs on edits to Quantity through OnChanged: it switches to fixed mode and zeroes
        /// Percentage, so only the edited amount stays non-zero.
        /// </summary>
        private void QuantityChanged(int newValue)
        {
            IsRate = false;
            Percentage = 0;
        }

        /// <summary>
        /// Mirror of QuantityChanged for edits to Percentage: it switches to rate mode and zeroes
        /// Quantity.
        /// </summary>
        private void PercentageChanged(int newValue)
        {
            IsRate = true;
            Quantity = 0;
        }
    }
}
