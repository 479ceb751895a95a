/*
 * Describes one cell of a relic enhancer tree as the view sees it: its position number, cell type,
 * element and a condition that ChangeOpendCondition, ChangeReadyCondition and
 * ChangeDisabledCondition move between. Selection is exposed both as the current Selected flag and
 * as a bool stream, with SelectAction and DeselectAction to set it. Clicks, condition changes,
 * line openings and the ChangeUnivokedAnimationObservable animation each arrive as streams that
 * emit the cell itself, so one subscriber can tell which cell fired.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.RelicEnhancers
{
    public interface ICellViewModel
    {
        public int CellPositionNumber { get; }
        public IObservable<bool> SelectedObservable { get; }
        public EnhancerConditionCellType Condition { get; }
        public IObservable<ICellViewModel> CellChangeConditionObservable { get; }
        public EnhancerCellType CellType { get; }
        public Element ElementType { get; }
        public void ChangeOpendCondition();
        public void ChangeReadyCondition();
        public void ChangeDisabledCondition();
        public bool EmphasisFlag { get; }
        public IEffectConfirmationViewModel EffectConfirmationViewModel { get; }
        public IObservable<ICellViewModel> OnClickEventSubject { get; }
        public void OpenLineSubject();
        public void ReadyLineSubject();
        public IObservable<ICellViewModel> ChangeUnivokedAnimationObservable { get; }
        public IObservable<ICellViewModel> OpenCellLineObservable { get; }
        public bool Selected { get; }
        public void OnClickEvent();
        public void DeselectAction();
        public void SelectAction();
    }
}
