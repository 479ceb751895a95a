/*
 * View model for one relic enhancer cell, holding fixed display data and a condition that can
 * change. It publishes events through subjects for clicks, condition changes, line opening and the
 * uninvoked-line animation. Each public method fires one of these streams with the cell itself as
 * the value, so subscribers can tell which cell acted. Selection is kept in a reactive property
 * that views observe.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using UI.Scripts.Interfaces.RelicEnhancers;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.RelicEnhancers
{
    public class CellViewModel : ICellViewModel
    {
        #region Constructor

        public CellViewModel(EnhancerConditionCellType condition, int cellPositionNumber, EnhancerCellType cellType, Element element, bool emphasisFlag, IEffectConfirmationViewModel effectConfirmationViewModel)
        {
            CellPositionNumber = cellPositionNumber;
            CellType = cellType;
            ElementType = element;
            EmphasisFlag = emphasisFlag;
            EffectConfirmationViewModel = effectConfirmationViewModel;

            // The starting condition is set without notifying CellChangeConditionObservable.
            Condition = condition;
        }
        
        #endregion

        #region Properties
        
        private readonly Subject<ICellViewModel> _onClickEventSubject = new Subject<ICellViewModel>();
        public IObservable<ICellViewModel> OnClickEventSubject => _onClickEventSubject;
        public int CellPositionNumber { get; private set; }
        public EnhancerConditionCellType Condition { get; private set; }

        private Subject<ICellViewModel> _cellViewModelSubject = new Subject<ICellViewModel>();
        public IObservable<ICellViewModel> CellChangeConditionObservable => _cellViewModelSubject;

        public EnhancerCellType CellType { get; private set; }
        public Element ElementType { get; private set; }
        public bool EmphasisFlag { get; private set; }

        private ReactiveProperty<bool> _selected = new ReactiveProperty<bool>(false);
        public IObservable<bool> SelectedObservable => _selected;
        public bool Selected => _selected.Value;

        private readonly Subject<ICellViewModel> _openCellLineObservable = new Subject<ICellViewModel>();
        public IObservable<ICellViewModel> OpenCellLineObservable => _openCellLineObservable;
        
        private readonly Subject<ICellViewModel> _changeUninvokedCellLineObservable = new Subject<ICellViewModel>();
        public IObservable<ICellViewModel> ChangeUnivokedAnimationObservable => _changeUninvokedCellLineObservable;
        
        public IEffectConfirmationViewModel EffectConfirmationViewModel { get; private set; }

        #endregion

        #region Public Methods
        
        public void OpenLineSubject()
        {
            // Only raises the event and leaves Condition unchanged.
            _openCellLineObservable.OnNext(this);
        }

        public void ReadyLineSubject()
        {
            _changeUninvokedCellLineObservable.OnNext(this);
        }

        public void ChangeOpendCondition()
        {
            // The condition is assigned before the event fires, so subscribers that read Condition
            // see the new value. Repeated calls fire again even when the value is already the
            // same.
            Condition = EnhancerConditionCellType.Opend;
            _cellViewModelSubject.OnNext(this);
        }

        public void ChangeReadyCondition()
        {
            Condition = EnhancerConditionCellType.Ready;
            _cellViewModelSubject.OnNext(this);
        }

        public void ChangeDisabledCondition()
        {
            Condition = EnhancerConditionCellType.Disabled;
            _cellViewModelSubject.OnNext(this);
        }

        public void OnClickEvent()
        {
            _onClickEventSubject.OnNext(this);
        }

        public void DeselectAction()
        {
            // ReactiveProperty skips equal values, so deselecting a cell that is not selected
            // emits nothing.
            _selected.Value = false;
        }

        public void SelectAction()
        {
            _selected.Value = true;
        }
        
        #endregion
    }
}
