/*
 * Groups a relic enhancer's cell and line view models under one group ID and type. It merges the
 * click streams of the cells into CellClickObservable, so one listener can watch the whole group.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.RelicEnhancer;
using UI.Scripts.Interfaces.RelicEnhancers;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.RelicEnhancers
{
    public class CellGroupViewModel : ICellGroupViewModel
    {
        #region Constructors

        public CellGroupViewModel(EnhancerGroupType groupType, GroupID groupID, List<ICellViewModel> cellList, List<ILineViewModel> lineList)
        {
            GroupType = groupType;
            GroupID = groupID;
            CellList = cellList;
            LineList = lineList;
            // Each value emitted is the clicked cell itself, taken from that cell's
            // OnClickEventSubject.
            CellClickObservable = Observable.Merge(cellList.Select(cell => cell.OnClickEventSubject));
        }

        #endregion

        #region Properties

        public GroupID GroupID { get; private set; }
        public EnhancerGroupType GroupType { get; private set; }
        public List<ICellViewModel> CellList { get; private set; }
        public List<ILineViewModel> LineList { get; private set; }
        public IObservable<ICellViewModel> CellClickObservable { get; }

        #endregion
    }
}
