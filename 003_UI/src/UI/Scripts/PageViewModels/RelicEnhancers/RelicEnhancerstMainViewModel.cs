/*
 * Main view model for the relic enhancer screen. It holds the gold and arena coin counts as
 * reactive properties, the list of per-type view models, and the current enhancer type.
 * SelectEnhancer deselects every cell in the current type's groups, selects the given cell, and
 * then emits that cell on EffectConfirmationObservable. The current type is used as an index into
 * RelicEnhancerViewModelList, so the list must be ordered by EnhancerType value.
 */
using System.Collections.Generic;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.RelicEnhancers;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.RelicEnhancers
{
    public class RelicEnhancerstMainViewModel : IRelicEnhancerMainViewModel
    {
        private readonly Subject<ICellViewModel> _cellEffectClickEventSubject = new Subject<ICellViewModel>();

        private readonly ReactiveProperty<int> _goldCount = new ReactiveProperty<int>();

        public IObservable<ICellViewModel> EffectConfirmationObservable => _cellEffectClickEventSubject;

        public List<RelicEnhancerTypeViewModel> RelicEnhancerViewModelList { get; private set; }

        /// <summary>
        /// EnhanceType and SelectType both read the same _enhanceType. It starts at the enum's
        /// default value, and nothing in this class changes it.
        /// </summary>
        public EnhancerType EnhanceType => _enhanceType.Value;

        public int GoldCount
        {
            get => _goldCount.Value;
            private set => _goldCount.Value = value;
        }

        /// <summary>
        /// A ReactiveProperty emits its current value on subscribe, so a new subscriber gets the
        /// count at once and then each later change.
        /// </summary>
        public IObservable<int> ChangeGoldAsObservable => _goldCount;

        private readonly ReactiveProperty<int> _arenaCoinCount = new ReactiveProperty<int>();

        public int ArenaCoinCount
        {
            get => _arenaCoinCount.Value;
            private set => _arenaCoinCount.Value = value;
        }

        public IObservable<int> ChangeArenaCoinAsObservable => _arenaCoinCount;

        public RelicEnhancerstMainViewModel(int arenaCoin, int gold, List<RelicEnhancerTypeViewModel> relicEnhancerViewModelList)
        {
            _arenaCoinCount.Value = arenaCoin;
            // The property starts at 0, so adding gold gives the same result as assigning it.
            _goldCount.Value += gold;

            RelicEnhancerViewModelList = relicEnhancerViewModelList;
        }

        private readonly ReactiveProperty<EnhancerType> _enhanceType = new ReactiveProperty<EnhancerType>();

        public EnhancerType SelectType => _enhanceType.Value;

        private Subject<EnhancerType> _selectEnhancerTypeSubject = new Subject<EnhancerType>();
        public IObservable<EnhancerType> SelectEnhancerTypeAsObservable => _selectEnhancerTypeSubject;

        /// <summary>
        /// サブセルを全て非選択状態にする
        /// </summary>
        void CellDeselectAction()
        {
            // Casts the enum to int to index the list. For example, if the current type's value is
            // 1, the second entry's groups are used; a value past the end of the list throws.
            List<ICellGroupViewModel> cellGroupList =
                RelicEnhancerViewModelList[(int) _enhanceType.Value].CellGroupViewModelList;

            foreach (ICellGroupViewModel cellGroup in cellGroupList)
            {
                foreach (ICellViewModel cell in cellGroup.CellList)
                {
                    cell.DeselectAction();
                }
            }
        }

        /// <summary>
        /// レリックエンハンサーを選択する
        /// </summary>
        /// <param name="selectCellViewModel"></param>
        public void SelectEnhancer(ICellViewModel selectCellViewModel)
        {
            // Deselection must run first. Otherwise, if the given cell belongs to the current
            // type's groups, it would be deselected right after being selected.
            CellDeselectAction();

            selectCellViewModel.SelectAction();

            // Emitted last, so subscribers see the cell already in its selected state.
            _cellEffectClickEventSubject.OnNext(selectCellViewModel);
        }

        public string CategoryName => "レリックエンハンサー";

        // Pinch gestures reach the view model as their own streams; nothing on this screen raises them yet.
        private readonly Subject<InputActionType> _pinchInSubject = new Subject<InputActionType>();
        private readonly Subject<InputActionType> _pinchOutSubject = new Subject<InputActionType>();

        /// <summary>
        /// Returns the same subject on every call, so all subscribers share one stream.
        /// </summary>
        public IObservable<InputActionType> OnPinchInEvent()
        {
            return _pinchInSubject;
        }

        public IObservable<InputActionType> OnPinchOutEvent()
        {
            return _pinchOutSubject;
        }
    }
}
