/*
 * The character library list. The list and the sort label arrive as streams; sort type, sort order
 * and closing are driven by button methods.
 */
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Library
{
    public interface ICharacterLibraryViewModel
    {
        IObservable<ISlideListCharacterLibraryViewModel> CharacterListAsObservable { get; }
        IObservable<string> SortName { get; }
        void OnClickSortButton();
        void OnClickSortOrderToggle(SortOrder sortOrder);
        void OnClickCloseButton();
    }
}
