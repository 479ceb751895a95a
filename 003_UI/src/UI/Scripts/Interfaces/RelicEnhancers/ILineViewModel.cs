/*
 * A line running from one cell to another, with streams for its open and uninvoked animations that
 * each emit a cell view model.
 */
using UniRx;

namespace UI.Scripts.Interfaces.RelicEnhancers
{
    public interface ILineViewModel
    {
        public ICellViewModel FromCellViewModel { get; }
        public ICellViewModel ToCellViewModel { get; }
        public IObservable<ICellViewModel> OpenLineAnimationObservable { get; }
        public IObservable<ICellViewModel> UninvokedLineAnimationObservable { get; }
    }
}
