/*
 * Fixed-data equipment thumbnail model for present screens: the constructor sets ID, grade, type,
 * new flag and resource ID, level is always 0 and the grade is always shown.
 */
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Equipment;
using UniRx;

namespace UI.Scripts.PageViewModels.Present
{
    /// <summary>
    /// ガチャ遊び画面の装備画像のViewmodel
    /// </summary>
    public class CommonPresentEquipmentThumbnailViewModel : ICommonEquipmentThumbnailViewModel
    {
        /// <summary>
        /// 装備一覧のサムネイルのViewModel
        /// </summary>
        /// <param name="equipmentResourceID"></param>
        /// <param name="grade"></param>
        /// <param name="typeId"></param>
        public CommonPresentEquipmentThumbnailViewModel(int equipmentId, int grade, bool isNew, string equipmentResourceID, EquipType typeId)
        {
            EquipmentID = equipmentId;
            Grade = grade;
            TypeId = typeId;
            IsNew = isNew;
            EquipmentResourceID = equipmentResourceID;
        }

        public int EquipmentID { get; }

        public int EquipmentLevel
            => 0;

        public bool IsGradeDisplay
            => true;

        public int Grade { get; }

        public EquipType TypeId { get; }

        /// <summary>
        /// IsLock and IsTouchable are never assigned, so both read false.
        /// </summary>
        public bool IsLock { get; }

        public bool IsNew { get; }

        /// <summary>
        /// Created once per instance and public, so outside code can change Value and
        /// IsLockObservable subscribers see it; it starts unlocked.
        /// </summary>
        public readonly ReactiveProperty<bool> _isLockSubject = new ReactiveProperty<bool>(false);

        public IObservable<bool> IsLockObservable
            => _isLockSubject;

        /// <summary>
        /// Follows the same pattern as the lock flag, starting not grayed out.
        /// </summary>
        public readonly ReactiveProperty<bool> _isGrayOuted = new ReactiveProperty<bool>(false);

        public IObservable<bool> IsGrayOuted
            => _isGrayOuted;

        public bool IsTouchable { get; }

        public string EquipmentResourceID { get; }

        /// <summary>
        /// The click and long-press handlers do nothing.
        /// </summary>
        public void OnClick()
        {
        }

        public void OnLongPress()
        {
        }
    }
}
