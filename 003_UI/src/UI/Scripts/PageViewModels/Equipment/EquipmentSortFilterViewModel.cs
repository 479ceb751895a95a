/*
 * Reads and replaces the current equipment sort-and-filter condition held in a BehaviorSubject
 * owned by the caller. Because the subject is shared, every other subscriber sees each condition
 * that OnClickChangeButton publishes, and EquipmentSortFilter always returns the latest value.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.EquipmentSortFilter;
using Program.Scripts.Domains.Equipment.SortFilterTypes;
using UI.Scripts.Interfaces.Equipment;
using UniRx;

namespace UI.Scripts.PageViewModels.Equipment
{
    public class EquipmentSortFilterViewModel : IEquipmentSortFilterDataViewModel
    {
        private readonly BehaviorSubject<EquipmentSortAndFilter> _sortFilterStream;

        public EquipmentSortFilterViewModel(BehaviorSubject<EquipmentSortAndFilter> sortFilterStrem)
        {
            _sortFilterStream = sortFilterStrem;
        }

        public EquipmentSortAndFilter EquipmentSortFilter => _sortFilterStream.Value;

        public void OnCLickResetButton()
        {
        }

        public void OnClickChangeButton(EquipSortType sortType, EquipmentPageType pageType,
                                        Dictionary<EquipType, bool> mainEffectType,
                                        Dictionary<EquipGradeFilterType, bool> gradeType,
                                        Dictionary<EquipRandomSubFilterType, bool> subEffectType,
                                        Dictionary<EquipRandomSubFilterType, bool> randomEffectType)
        {
            // Only the sort order is taken from the current model; the sort type, page type and
            // the four filter dictionaries all come from the UI.
            var model = _sortFilterStream.Value;
            var resultModel =
                model.FromUiConditions(model.SortOrder, sortType, pageType, mainEffectType, gradeType, subEffectType,
                                       randomEffectType);

            // Publishing the rebuilt model through OnNext makes it the subject's new value, so
            // anything subscribed to the shared stream reacts to it.
            _sortFilterStream.OnNext(resultModel);
        }
    }
}
