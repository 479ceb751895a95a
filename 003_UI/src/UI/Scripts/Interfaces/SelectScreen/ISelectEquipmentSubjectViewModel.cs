/*
 * An equipment thumbnail with an AcquitionNumber and a stream telling whether it is selected.
 */
using UI.Scripts.Interfaces.Equipment;
using UniRx;

namespace UI.Scripts.Interfaces.SelectScreen
{
    public interface ISelectEquipmentSubjectViewModel : ICommonEquipmentThumbnailViewModel
    {
        public int AcquitionNumber { get; }
        public IObservable<bool> IsSelected { get; }
    }
}
