/*
 * Random sub-effect filter values for equipment; each member carries a StringValue key,
 * capitalised unlike the lowercase keys of the main-effect filter, for example HP and Agility.
 */
using Program.Scripts.Utils;

namespace Program.Scripts.Domains.Equipment.SortFilterTypes
{
    /// <summary>
    /// 装備品のランダムサブ効果の絞り込みタイプ
    /// </summary>
    public enum EquipRandomSubFilterType
    {
        /// <summary>
        /// The key for Hp is all caps, while every other key matches its member name exactly.
        /// </summary>
        [StringValue(Value = "HP")]
        Hp,

        [StringValue(Value = "Attack")]
        Attack,

        [StringValue(Value = "Defense")]
        Defense,

        [StringValue(Value = "Agility")]
        Agility,

        /// <summary>
        /// From Hate onward the members have no match in EquipMainEffectFilterType, so sub-effect
        /// filtering covers more kinds than main-effect filtering.
        /// </summary>
        [StringValue(Value = "Hate")]
        Hate,

        [StringValue(Value = "BadStateAffectRate")]
        BadStateAffectRate,

        [StringValue(Value = "BadStateResistRate")]
        BadStateResistRate,

        [StringValue(Value = "EvadeRate")]
        EvadeRate,

        [StringValue(Value = "BlockRate")]
        BlockRate,

        [StringValue(Value = "CriticalAttackRate")]
        CriticalAttackRate,

        [StringValue(Value = "CriticalDamageMultipleRate")]
        CriticalDamageMultipleRate,

        [StringValue(Value = "AdditionalAttackRate")]
        AdditionalAttackRate,

        [StringValue(Value = "SuddenAttackRate")]
        SuddenAttackRate,

        [StringValue(Value = "CounterAttackRate")]
        CounterAttackRate,
    }
}
