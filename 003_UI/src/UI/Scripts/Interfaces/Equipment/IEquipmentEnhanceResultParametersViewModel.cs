/*
 * Declares what the enhance-result screen compares: before and after status view models, their
 * levels and main-effect values as plain ints with a flag for whether each rose, plus the
 * experience table, type, grade, max level, effect texts and thumbnail.
 */
using System.Collections.ObjectModel;
using Program.Scripts.Domains.Equipment;

namespace UI.Scripts.Interfaces.Equipment
{
    public interface IEquipmentEnhanceResultParametersViewModel
    {
        IEquipmentEnhanceStatusViewModel BeforeEquipmentStatusViewModel { get; }
        IEquipmentEnhanceStatusViewModel AfterEquipmentStatusViewModel { get; }
        /// <summary>
        /// A ReadOnlyCollection of int, while IEquipmentEnhanceResultViewModel holds its table as a
        /// List of EquipmentExperienceRow.
        /// </summary>
        ReadOnlyCollection<int> ExperienceTable { get; }
        EquipType EquipmentType { get; }
        int EquipmentGrade { get; }
        int MaxLevel { get; }
        string MainEffectName { get; }
        string SubEffectName { get; }
        string SubEffectValue { get; }
        string RandomEffectName { get; }
        string RandomEffectValue { get; }
        ICommonEquipmentThumbnailViewModel EquipmentThumbnail { get; }
        int BeforeEquipmentLevel { get; }
        int BeforeEquipmentMainEffectUpdateValue { get; }
        int AfterEquipmentLevel { get; }
        int AfterEquipmentMainEffectUpdateValue { get; }
        bool IsAfterEquipmentLevelLargerThanBefore { get; }
        bool IsAfterEquipmentMainEffectUpdateValueLargerThanBefore { get; }
    }
}
