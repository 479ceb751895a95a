/*
 * Lists the unit status parameters a battle unit carries, each tagged by a Display attribute with
 * its on-screen label.
 */
using Program.Scripts.Utils;

namespace BattleStage.Scripts.Domain.Models.Status
{
    public enum UnitStatusParameterType
    {
        [Display(Name = "攻撃値")]
        Attack,
        [Display(Name = "防御値")]
        Defence,
        [Display(Name = "素早さ")]
        Agility,
        [Display(Name = "ヘイト")]
        Hate,
        [Display(Name = "ステ変化成功率")]
        BadStateAffectRate,
        [Display(Name = "ステ変化抵抗率")]
        BadStateResistRate,
        [Display(Name = "回避率")]
        EvadeRate,
        [Display(Name = "ブロック率")]
        BlockRate,
        [Display(Name = "クリティカル率")]
        CriticalAttackRate,
        [Display(Name = "クリダメージ倍率")]
        CriticalDamageMultipleRate,
        [Display(Name = "追加攻撃確率")]
        AdditionalAttackRate,
        [Display(Name = "突発攻撃確率")]
        SuddenAttackRate,
        [Display(Name = "反撃確率")]
        CounterAttackRate,
        /// <summary>
        /// Members take implicit values 0 to 13 in declaration order, so MaxHP is 13; inserting a
        /// member above it renumbers every later one.
        /// </summary>
        [Display(Name = "最大HP")]
        MaxHP,
    }
}
