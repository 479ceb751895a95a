/*
 * Builds the before-and-after data for the enhancement result screen. It takes snapshots of the
 * base equipment and the enhanced equipment, copies the experience column of the level table, and
 * gives the effect names and values and a thumbnail for the enhanced equipment. The comparison
 * flags use strict less-than, so unchanged values report false.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.Table;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.Equipment
{
    using Character = Program.Scripts.Domains.Character.Character;
    public class EquipmentEnhanceResultParametersViewModel : IEquipmentEnhanceResultParametersViewModel
    {
        public EquipmentEnhanceResultParametersViewModel(Program.Scripts.Domains.Equipment.Equipment baseEquipment, IEnhancementEquipmentResult enhancedResult, List<Character> havingCharacter, List<EquipmentExperienceRow> expList)
        {
            BeforeEquipmentStatusViewModel = new EquipmentEnhanceStatusViewModel(baseEquipment);
            AfterEquipmentStatusViewModel = new EquipmentEnhanceStatusViewModel(enhancedResult.Equipment);
            // Only the Experience values are copied, in table order, so a position in
            // ExperienceTable stands for the matching row; the levels are dropped.
            var experienceList = new List<int>();
            expList.ForEach(x => experienceList.Add(x.Experience));
            ExperienceTable = experienceList.AsReadOnly();
            // Max level and all effect data come from the enhanced equipment.
            MaxLevel = enhancedResult.Equipment.MaxLevel;
            MainEffectName = enhancedResult.Equipment.Main.Name;
            SubEffectName = enhancedResult.Equipment.Sub.Name;
            SubEffectValue = enhancedResult.Equipment.Sub.Value;
            RandomEffectName = enhancedResult.Equipment.Random.Name;
            RandomEffectValue = enhancedResult.Equipment.Random.Value;
            EquipmentThumbnail = new EquipmentViewModel(enhancedResult.Equipment, havingCharacter);
            // Type and grade come from the base equipment, unlike the effect data above.
            EquipmentType = baseEquipment.TypeId;
            EquipmentGrade = baseEquipment.Grade;

        }
        
        public IEquipmentEnhanceStatusViewModel BeforeEquipmentStatusViewModel { get; private set; }
        public IEquipmentEnhanceStatusViewModel AfterEquipmentStatusViewModel { get; private set; }
        public ReadOnlyCollection<int> ExperienceTable { get; private set; }
        public EquipType EquipmentType { get; private set; }
        public int EquipmentGrade { get; private set; }
        public int MaxLevel { get; private set; }
        public string MainEffectName { get; private set; }
        public string SubEffectName { get; private set; }
        public string SubEffectValue { get; private set; }
        public string RandomEffectName { get; private set; }
        public string RandomEffectValue { get; private set; }
        public ICommonEquipmentThumbnailViewModel EquipmentThumbnail { get; private set; }
        public int BeforeEquipmentLevel => BeforeEquipmentStatusViewModel.Level;
        public int BeforeEquipmentMainEffectUpdateValue => BeforeEquipmentStatusViewModel.MainEffectUpwardValue;
        public int AfterEquipmentLevel => AfterEquipmentStatusViewModel.Level;
        public int AfterEquipmentMainEffectUpdateValue => AfterEquipmentStatusViewModel.MainEffectUpwardValue;
        /// <summary>
        /// Strict comparison: a level of 5 before and 5 after gives false.
        /// </summary>
        public bool IsAfterEquipmentLevelLargerThanBefore => BeforeEquipmentStatusViewModel.Level < AfterEquipmentStatusViewModel.Level;
        public bool IsAfterEquipmentMainEffectUpdateValueLargerThanBefore => BeforeEquipmentStatusViewModel.MainEffectUpwardValue < AfterEquipmentStatusViewModel.MainEffectUpwardValue;
    }
}
