/*
 * Packages an enhancement result for the result page: the material ID list, the enhanced
 * equipment's resource ID, the success state, the before-and-after parameters view model and the
 * level table. The parameters view model receives the same base equipment, result, characters and
 * table passed in here.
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
    public class EquipmentEnhanceResultViewModel : IEquipmentEnhanceResultViewModel
    {
        public EquipmentEnhanceResultViewModel(Program.Scripts.Domains.Equipment.Equipment baseEquipment, List<string> mataterialIDs, IEnhancementEquipmentResult enhanceResult, List<Character> havingCharacters, List<EquipmentExperienceRow> expTable)
        {
            // AsReadOnly wraps the caller's list without copying it, so later changes to that list
            // show through.
            MaterialEquipmentThumbnail = mataterialIDs.AsReadOnly();
            ResourceID = enhanceResult.Equipment.EquipmentResourceId;
            // Only the exact string "great_success" maps to GreatSuccess; any other value,
            // including null, maps to Success.
            EnhanceResult = enhanceResult.EnhanceResult == "great_success" ? EnhanceResultState.GreatSuccess : EnhanceResultState.Success;
            EquipmentEnhanceResultParametersViewModel = new EquipmentEnhanceResultParametersViewModel(baseEquipment, enhanceResult, havingCharacters, expTable);
            // The same list instance that was passed to the parameters view model is kept here.
            EXPTable = expTable;
        }
        
        public string ResourceID  { get; private set; }
        public EnhanceResultState EnhanceResult { get; private set; }
        public ReadOnlyCollection<string> MaterialEquipmentThumbnail { get; private set; }

        public IEquipmentEnhanceResultParametersViewModel EquipmentEnhanceResultParametersViewModel
        {
            get;
            private set;
        }

        public void OnOkButton()
        {
            
        }

        public void OnSkipButton()
        {
        }

        public List<EquipmentExperienceRow> EXPTable { get; private set; }
    }
}
