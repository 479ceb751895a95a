/*
 * Contract for the equipment library's sort and filter panel. OnClickChangeButton takes the chosen
 * EquipmentSortType and three selection maps for acquired state, grade and main effect, each
 * mapping a value to whether it is ticked. CurrentSortFilter exposes an EquipmentSortFilter, and
 * OnClickCloseButton closes the panel.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Equipment.SortFilterTypes;
using UI.Scripts.PageViewModels.Library;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Equipment;

namespace UI.Scripts.Interfaces.Library
{
    public interface ISortFilterEquipmentLibraryViewModel
    {
        void OnClickChangeButton(EquipmentSortType equipmentSortType,
            Dictionary<AcquiredType, bool> acquiredTypeSelection, Dictionary<SortFilterGradeType, bool> filterGradeSelection,
            Dictionary<EquipMainEffectFilterType, bool> mainEffectFilterSelection);

        void OnClickCloseButton();

        EquipmentSortFilter CurrentSortFilter { get; }
    }
}
