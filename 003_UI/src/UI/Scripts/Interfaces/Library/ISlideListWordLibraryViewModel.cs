/*
 * Streams the word library's buttons as maps from each LibraryIndexType to the word buttons listed
 * under it.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Library
{
    public interface ISlideListWordLibraryViewModel
    {
        IObservable<Dictionary<LibraryIndexType, List<IWordButtonViewModel>>> WordButtonListMap { get; }
    }
}
