/*
 * Declares an equipment thumbnail: level, grade with a display flag, EquipType, new and touchable
 * flags and resource ID as fixed values, lock and gray-out as boolean observables, plus click and
 * long-press handlers.
 */
using Program.Scripts.Domains.Equipment;
using UniRx;

namespace UI.Scripts.Interfaces.Equipment
{
    public interface ICommonEquipmentThumbnailViewModel
    {
        int EquipmentLevel { get; }
        
        bool IsGradeDisplay { get; }
        int Grade { get; }
        
        EquipType TypeId { get; }
        
        bool IsNew { get; }
        IObservable<bool> IsLockObservable { get; }
        IObservable<bool> IsGrayOuted { get; }

        bool IsTouchable { get; }
        
        string EquipmentResourceID { get; }
        
        void OnClick();
        void OnLongPress();
    }
}
