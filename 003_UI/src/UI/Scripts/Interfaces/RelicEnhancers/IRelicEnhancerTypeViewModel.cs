/*
 * One enhancer tree: its cell groups, the line groups joining them, and a method that returns a
 * stream of cell view models.
 */
using System.Collections.Generic;
using UniRx;

namespace UI.Scripts.Interfaces.RelicEnhancers
{
    public interface IRelicEnhancerTypeViewModel
    {
        public List<ICellGroupViewModel> CellGroupViewModelList { get; }
        public List<ILineGroupViewModel> LineGroupViewModelList { get; }
        public IObservable<ICellViewModel> RelicEnhancerCellObservable();
    }
}
