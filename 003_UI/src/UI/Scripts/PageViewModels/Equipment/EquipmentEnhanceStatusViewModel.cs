/*
 * Copies an equipment's current level, raw main-effect value and experience within its level at
 * construction, so later changes to the equipment do not affect it.
 */
using UI.Scripts.Interfaces.Equipment;

namespace UI.Scripts.PageViewModels.Equipment
{
    public class EquipmentEnhanceStatusViewModel : IEquipmentEnhanceStatusViewModel
    {
        public EquipmentEnhanceStatusViewModel(Program.Scripts.Domains.Equipment.Equipment equipment)
        {
            Level = equipment.CurrentLevel;
            MainEffectUpwardValue = equipment.Main.RawValue;
            CurrentLevelExperience = equipment.CurrentLevelExperiencePoint;
        }
        public int Level { get; private set; }
        public int MainEffectUpwardValue { get; private set; }
        public long CurrentLevelExperience { get; private set; }
    }
}
