/*
 * Groups the cell groups and line groups for one relic enhancer type, and merges the clicks from
 * every cell group into a single stream of cells.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.RelicEnhancers;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.PageViewModels.RelicEnhancers
{
    /// <summary>
    /// レリックエンハンサーのタイプ別に表示する情報を網羅した情報
    /// </summary>
    public class RelicEnhancerTypeViewModel : IRelicEnhancerTypeViewModel
    {
        public RelicEnhancerTypeViewModel(List<ICellGroupViewModel> GetCellGroupViewModel,
            List<ILineGroupViewModel> GetLineGroupViewModel)
        {
            CellGroupViewModelList = GetCellGroupViewModel;
            LineGroupViewModelList = GetLineGroupViewModel;
        }

        public List<ICellGroupViewModel> CellGroupViewModelList { get; private set; }
        public List<ILineGroupViewModel> LineGroupViewModelList { get; private set; }

        /// <summary>
        /// Builds a new merged observable on each call from the list as it stands then. Groups
        /// added later are not included, and a null list throws.
        /// </summary>
        public IObservable<ICellViewModel> RelicEnhancerCellObservable()
        {
           return Observable.Merge(CellGroupViewModelList.Select(viewModel=>viewModel.CellClickObservable));
        }
    }
}
