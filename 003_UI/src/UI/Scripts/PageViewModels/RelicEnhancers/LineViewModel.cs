/*
 * Represents a line between two cells and passes their animation events on to its own streams. The
 * constructor subscribes to each end's OpenCellLineObservable and
 * ChangeUnivokedAnimationObservable. It republishes the emitting cell on
 * OpenLineAnimationObservable or UninvokedLineAnimationObservable, so a view only has to listen to
 * the line. IsOpen is not stored: it is worked out on each read from the two cells' current
 * Condition values.
 */
using System;
using UI.Scripts.Interfaces.RelicEnhancers;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.RelicEnhancers
{
    public class LineViewModel : ILineViewModel
    {
        public ICellViewModel FromCellViewModel { get; private set; }

        public ICellViewModel ToCellViewModel { get; private set; }

        public bool IsOpen
        {
            get
            {
                EnhancerConditionCellType fromCondition = FromCellViewModel.Condition;
                EnhancerConditionCellType toCondition = ToCellViewModel.Condition;

                // The line counts as open only when both ends are at Opend; any other pair
                // of conditions, including just one end at Opend, reads as closed.
                if (fromCondition == EnhancerConditionCellType.Opend && toCondition == EnhancerConditionCellType.Opend)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Both arguments must be non-null, because the constructor dereferences them at once to
        /// subscribe.
        /// </summary>
        public LineViewModel(ICellViewModel fromCellViewModel, ICellViewModel toCellViewModel)
        {
            FromCellViewModel = fromCellViewModel;
            ToCellViewModel = toCellViewModel;

            // The subjects are declared further down, but field initializers run before the
            // constructor body, so they already exist when these handlers are built.
            FromCellViewModel.OpenCellLineObservable.Subscribe(_ => { _isOpenAnimationSubject.OnNext(FromCellViewModel); });

            FromCellViewModel.ChangeUnivokedAnimationObservable.Subscribe(_ =>
                {
                    _isUninvokedAnimationSubject.OnNext(FromCellViewModel);
                }
            );

            // Events from the To end emit ToCellViewModel rather than the line, so subscribers can
            // tell which end triggered the animation.
            ToCellViewModel.OpenCellLineObservable.Subscribe(_ =>
                {
                    _isOpenAnimationSubject.OnNext(ToCellViewModel);
                }
            );

            ToCellViewModel.ChangeUnivokedAnimationObservable.Subscribe(_ =>
                {
                    _isUninvokedAnimationSubject.OnNext(ToCellViewModel);
                }
            );
        }

        #region IObservable

        Subject<ICellViewModel> _isOpenAnimationSubject = new Subject<ICellViewModel>();
        Subject<ICellViewModel> _isUninvokedAnimationSubject = new Subject<ICellViewModel>();
        public IObservable<ICellViewModel> OpenLineAnimationObservable => _isOpenAnimationSubject;

        public IObservable<ICellViewModel> UninvokedLineAnimationObservable => _isUninvokedAnimationSubject;

        #endregion
    }
}
