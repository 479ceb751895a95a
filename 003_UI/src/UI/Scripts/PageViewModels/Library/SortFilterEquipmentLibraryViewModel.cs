/*
 * Applies the equipment sort and filter dialog's choices the same way as for characters. The sort
 * type and the acquisition, grade and main-effect selections become a new EquipmentSortFilter. It
 * is pushed into a shared BehaviorSubject, whose current value CurrentSortFilter exposes.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Equipment.SortFilterTypes;
using UI.Scripts.Interfaces.Library;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Equipment;
using UniRx;

namespace UI.Scripts.PageViewModels.Library
{
    public class SortFilterEquipmentLibraryViewModel : ISortFilterEquipmentLibraryViewModel
    {
        private readonly BehaviorSubject<EquipmentSortFilter> _sortFilterStream;

        public SortFilterEquipmentLibraryViewModel(BehaviorSubject<EquipmentSortFilter> sortFilterStream)
        {
            _sortFilterStream = sortFilterStream;
        }
        
        public void OnClickChangeButton(EquipmentSortType equipmentSortType, Dictionary<AcquiredType, bool> acquiredTypeSelection,
            Dictionary<SortFilterGradeType, bool> filterGradeSelection, Dictionary<EquipMainEffectFilterType, bool> mainEffectFilterSelection)
        {
            // Keeps the existing SortOrder because the dialog does not pass one. Closing the
            // dialog changes nothing, so only a Change press updates the stream.
            var before = _sortFilterStream.Value;
            var after = EquipmentSortFilter.FromUiConditions(
                equipmentSortType,
                before.SortOrder,
                acquiredTypeSelection,
                filterGradeSelection,
                mainEffectFilterSelection);
            // Notifies subscribers on every press, whether or not the filter differs from the
            // previous one.
            _sortFilterStream.OnNext(after);
        }

        public void OnClickCloseButton()
        {
        }

        public EquipmentSortFilter CurrentSortFilter => _sortFilterStream.Value;
    }
}
