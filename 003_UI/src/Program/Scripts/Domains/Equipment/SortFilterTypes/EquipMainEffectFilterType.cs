/*
 * Main-effect filter values numbered 0 to 3, each tagged with a lowercase StringValue key such as
 * hp or agility.
 */
#nullable enable

using Program.Scripts.Utils;

namespace Program.Scripts.Domains.Equipment.SortFilterTypes
{
    public enum EquipMainEffectFilterType
    {
        [StringValue(Value = "hp")]
        Hp,
        
        [StringValue(Value = "attack")]
        Attack,
        
        [StringValue(Value = "defense")]
        Defense,
        
        [StringValue(Value = "agility")]
        Agility,
    }
}
