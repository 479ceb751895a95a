/*
 * Holds one side of the enhance comparison: level, main-effect rise and a long experience value.
 */
namespace UI.Scripts.Interfaces.Equipment
{
    public interface IEquipmentEnhanceStatusViewModel
    {
        int Level { get; }
        int MainEffectUpwardValue { get; }
        long CurrentLevelExperience { get; }
    }
}
