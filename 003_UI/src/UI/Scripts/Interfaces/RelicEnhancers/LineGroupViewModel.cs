/*
 * Describes a line that joins two cells in different groups, recording the cell, enhancer group
 * type and group ID for each end. All six values are fixed once in the constructor. Two animation
 * streams, one for opening and one for uninvoked lines, each carry an ICellViewModel and are
 * exposed as observables over private subjects.
 */
using Program.Scripts.Domains.RelicEnhancer;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.RelicEnhancers
{
    public class LineGroupViewModel : ILineGroupViewModel
    {
        #region Private

        private BoolReactiveProperty isOpen { get; set; }

        #endregion

        #region Public

        public ICellViewModel FromCellViewModel { get; private set; }
        public EnhancerGroupType FromConnectGroupType { get; private set; }

        public GroupID FromGroupID { get; private set; }

        public ICellViewModel ToCellViewModel { get; private set; }
        public EnhancerGroupType ToConnectGroupType { get; private set; }

        public GroupID ToGroupID { get; private set; }

        #endregion

        #region IObservable

        /// <summary>
        /// The subjects stay private, so subscribers see only the IObservable views below and
        /// cannot push values into them.
        /// </summary>
        Subject<ICellViewModel> _isOpenAnimationSubject = new Subject<ICellViewModel>();
        Subject<ICellViewModel> _isUninvokedAnimationSubject = new Subject<ICellViewModel>();
        public IObservable<ICellViewModel> OpenLineAnimationObservable => _isOpenAnimationSubject;
        public IObservable<ICellViewModel> UninvokedLineAnimationObservable => _isUninvokedAnimationSubject;

        #endregion

        #region Public Method

        public void OpenAnimation(bool rivers)
        {
        }

        #endregion

        /// <summary>
        /// The parameter order differs from the property order: both cells come first, then both
        /// group types, then both group IDs. Callers passing positional arguments must follow this
        /// order.
        /// </summary>
        public LineGroupViewModel(ICellViewModel fromCellViewModel, ICellViewModel toCellViewModel,
            EnhancerGroupType fromConnectGroupType, EnhancerGroupType toConnectGroupType, GroupID fromGroupID,
            GroupID toGroupID)
        {
            FromCellViewModel = fromCellViewModel;
            ToCellViewModel = toCellViewModel;
            FromConnectGroupType = fromConnectGroupType;
            ToConnectGroupType = toConnectGroupType;
            FromGroupID = fromGroupID;
            ToGroupID = toGroupID;
        }
    }
}
