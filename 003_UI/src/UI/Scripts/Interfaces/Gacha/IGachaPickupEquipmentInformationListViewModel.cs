/*
 * Selectable list of pickup equipment: count, a single-pickup flag, a stream of the selected
 * entry, selection by unsigned index with a slide direction, and next and previous taps.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Gacha
{
    public interface IGachaPickupEquipmentInformationListViewModel
    {
        int Count { get; }
        bool IsSinglePickup { get; }
        IObservable<IPickUpEquipmentInformationViewModel> SelectedPickupEquipmentViewModel { get; }
        void SelectAtIndex(uint index, bool isSlideNext);
        void OnClickNext();
        void OnClickPrev();
    }
}
