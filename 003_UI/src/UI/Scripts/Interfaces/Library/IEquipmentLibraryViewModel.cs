/*
 * The equipment library list. The slide list and the sort label arrive as streams; sort type and
 * order are set by button methods.
 */
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Library
{
    public interface IEquipmentLibraryViewModel
    {
        IObservable<string> SortName { get; }
        void OnClickSortButton();
        void OnClickSortOrderToggle(SortOrder sort);
        IObservable<ISlideListEquipmentLibraryViewModel> SlideListLibrary { get; }
    }
}
