/*
 * Supplies the equipment thumbnail in the completion reward popup from a resource ID, a grade and
 * an equipment type. EquipmentID is fixed at 0 and every state member returns a constant, so the
 * thumbnail cannot be touched and shows no lock, new or gray-out state.
 */
using UI.Scripts.Interfaces.Equipment;
using Program.Scripts.Domains.Equipment;
using UniRx;

namespace UI.Scripts.PageViewModels.Battle
{
    /// <summary>
    /// 獲得報酬ポップアップの装備サムネイル
    /// </summary>
    public class CompleteRewardEquipmentThmbanilViewModel : ICommonEquipmentThumbnailViewModel
    {
        public CompleteRewardEquipmentThmbanilViewModel(
            string resourceId,
            int grade,
            EquipType typeId)
        {
            EquipmentID = 0;
            EquipmentResourceID = resourceId;
            Grade = grade;
            TypeId = typeId;
        }

        public int EquipmentID { get; private set; }

        public string EquipmentResourceID { get; private set; }

        public int Grade { get; private set; }

        public EquipType TypeId { get; private set; }

        public int EquipmentLevel { get { return 0; } }

        /// <summary>
        /// Unlike the character reward thumbnail, grade display is off here even though a grade is
        /// stored.
        /// </summary>
        public bool IsGradeDisplay { get { return false; } }

        public bool IsLock { get { return false; } }

        public bool IsNew { get { return false; } }

        /// <summary>
        /// Each read returns a new property holding false, so subscribers never see a change.
        /// </summary>
        public IObservable<bool> IsLockObservable { get { return new BoolReactiveProperty(false); } }

        public IObservable<bool> IsGrayOuted { get { return new BoolReactiveProperty(false); } }

        public bool IsTouchable { get { return false; } }

        /// <summary>
        /// Empty handlers, consistent with IsTouchable being false.
        /// </summary>
        public void OnClick()
        {
        }

        public void OnLongPress()
        {
        }
    }

}
