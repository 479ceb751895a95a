/*
 * Declares the equipment sort-and-filter panel: it exposes the current EquipmentSortAndFilter,
 * resets with one call, and applies settings through OnClickChangeButton. That call takes a sort
 * type, a page type and four option-to-bool dictionaries; main effect is keyed by EquipType, while
 * sub and random effects share EquipRandomSubFilterType keys.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.EquipmentSortFilter;
using Program.Scripts.Domains.Equipment.SortFilterTypes;
using UI.Scripts.PageViewModels.Equipment;

namespace UI.Scripts.Interfaces.Equipment
{
    public interface IEquipmentSortFilterDataViewModel
    {
        EquipmentSortAndFilter EquipmentSortFilter { get; }
        /// リセットボタンを押し時
        void OnCLickResetButton();

        /// 設定ボタンを押し時
        void OnClickChangeButton(
            EquipSortType sortType,
            EquipmentPageType pageType,
            Dictionary<EquipType, bool> mainEffectType,
            Dictionary<EquipGradeFilterType, bool> gradeType,
            Dictionary<EquipRandomSubFilterType, bool> subEffectType,
            Dictionary<EquipRandomSubFilterType, bool> randomEffectType);
    }
}
