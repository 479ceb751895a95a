/*
 * Wraps the stream that signals a page being entered; it is passed in by the caller and exposed
 * unchanged.
 */
using UI.Scripts.UIEnum;
using UniRx;
using UI.Scripts.Interfaces.Parts;

namespace UI.Scripts.PageViewModels.PartsViewModels
{
    public class PageEnterViewModel : IPageEnterViewModel
    {
        public PageEnterViewModel(IObservable<Unit> onPageEnter)
        {
            OnPageEnter = onPageEnter;
        }

        public IObservable<Unit> OnPageEnter { get; private set; }
    }
}
