/*
 * Word library page: the slide list, a stream of word detail data, and Dispose.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Library
{
    public interface IWordLibraryViewModel
    {
        ISlideListWordLibraryViewModel SlideListWord { get; }
        IObservable<IWordDataViewModel> WordData { get; }
        void Dispose();
    }
}
