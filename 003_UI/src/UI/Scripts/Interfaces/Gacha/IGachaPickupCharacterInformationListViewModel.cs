/*
 * Selectable list of pickup characters: count, a single-pickup flag, a stream of the selected
 * entry, selection by unsigned index with a slide direction, and next and previous taps.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Gacha
{
    public interface IGachaPickupCharacterInformationListViewModel
    {
        int Count { get; }
        bool IsSinglePickup { get; }
        IObservable<IPickUpCharacterInformationViewModel> SelectedPickupCharacterViewModel { get; }
        void SelectAtIndex(uint index, bool isSlideNext);
        void OnClickNext();
        void OnClickPrev();
    }
}
