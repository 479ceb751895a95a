/*
 * Equipment thumbnail for mission rewards, built from an ID, grade, new flag, resource ID, type
 * and level. Grade is always displayed, the lock and gray-out observables start false, and the
 * click handlers do nothing.
 */
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Equipment;
using UniRx;

namespace UI.Scripts.PageViewModels.Mission
{
    public class CommonMissionEquipmentThumbnailViewModel : ICommonEquipmentThumbnailViewModel
    {
        /// <summary>
        /// Both fields are public and seeded false. This class never changes them, so
        /// IsLockObservable and IsGrayOuted report false unless outside code sets them.
        /// </summary>
        public readonly ReactiveProperty<bool> _isLockSubject = new ReactiveProperty<bool>(false);
        public readonly ReactiveProperty<bool> _isGrayOuted = new ReactiveProperty<bool>(false);

        public CommonMissionEquipmentThumbnailViewModel(
            int equipmentId,
            int grade,
            bool isNew,
            string equipmentResourceID,
            EquipType typeId = EquipType.None,
            int equipmentLevel = 1
        )
        {
            EquipmentID = equipmentId;
            EquipmentLevel = equipmentLevel;
            Grade = grade;
            TypeId = typeId;
            IsNew = isNew;
            EquipmentResourceID = equipmentResourceID;
        }
        public int EquipmentID { get; }
        public int EquipmentLevel { get; }
        public bool IsGradeDisplay => true;
        public int Grade { get; }
        public EquipType TypeId { get; }
        /// <summary>
        /// IsLock and IsTouchable are never assigned, so they stay false.
        /// </summary>
        public bool IsLock { get; }
        public bool IsNew { get; }
        public IObservable<bool> IsLockObservable => _isLockSubject;
        public IObservable<bool> IsGrayOuted => _isGrayOuted;
        public bool IsTouchable { get; }
        public string EquipmentResourceID { get; }
        public void OnClick()
        {
        }

        public void OnLongPress()
        {
        }
    }
}
