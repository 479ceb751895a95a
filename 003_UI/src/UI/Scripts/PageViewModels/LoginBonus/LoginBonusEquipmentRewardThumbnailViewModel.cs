/*
 * A display-only equipment thumbnail for login bonus rewards. It holds the ID, resource ID, type
 * and grade given to the constructor and reports level zero, unlocked, not new and not touchable.
 */
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Equipment;
using UniRx;

namespace UI.Scripts.PageViewModels.LoginBonus
{
    public class LoginBonusEquipmentRewardThumbnailViewModel
        : ICommonEquipmentThumbnailViewModel
    {
        /// <summary>
        /// Created once per thumbnail and never set, so subscribers to IsLockObservable and
        /// IsGrayOuted receive false once and nothing after.
        /// </summary>
        private BoolReactiveProperty _isLockObservable = new BoolReactiveProperty(false);
        private BoolReactiveProperty _isGrayOuted = new BoolReactiveProperty(false);

        public LoginBonusEquipmentRewardThumbnailViewModel(
            int equipmentID,
            string equipmentResourceID,
            EquipType equipType,
            bool isGradeDisplay,
            int grade)
        {
            EquipmentID = equipmentID;
            TypeId = equipType;
            IsGradeDisplay = isGradeDisplay;
            Grade = grade;
            EquipmentResourceID = equipmentResourceID;
        }

        public int EquipmentID { get; }
        public string EquipmentResourceID { get; }
        public int EquipmentLevel => 0;
        public bool IsGradeDisplay { get; }
        public int Grade { get; }
        public EquipType TypeId { get; }
        public bool IsLock => false;
        public bool IsNew => false;
        public IObservable<bool> IsLockObservable => _isLockObservable;
        public IObservable<bool> IsGrayOuted => _isGrayOuted;
        public bool IsTouchable => false;
        /// <summary>
        /// The handlers are empty and IsTouchable is false, so clicks and long presses on reward
        /// thumbnails have no effect.
        /// </summary>
        public void OnClick()
        {
        }

        public void OnLongPress()
        {
        }
    }
}
