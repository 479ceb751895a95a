/*
 * Presents one equipment library entry through the shared equipment-thumbnail interface. The ID,
 * rarity, main-effect type and image come from the entry's equipment group; level, lock and new
 * mark are fixed. The acquisition state is read once in the constructor and held in a subject that
 * is never pushed again, so the gray-out shown does not change for the life of this object. A tap
 * always plays a sound and opens the equipment detail popup only for acquired entries.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Library.Equipment;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;

namespace UI.Scripts.PageViewModels.Library
{
    public class CommonEquipmentThumbnailViewModel : ICommonEquipmentThumbnailViewModel
    {
        public CommonEquipmentThumbnailViewModel(EquipmentLibraryContent content)
        {
            _content = content;
            // Lock subject starts false and no member ever calls OnNext on it.
            _isLocked = new BehaviorSubject<bool>(false);
            // Acquisition is captured here once; later changes to the entry are not reflected.
            _isGrayOuted = new BehaviorSubject<bool>(!_content.AcquiredAt.IsAlreadyAcquired());
        }

        public int EquipmentID => _content.EquipmentGroup.ID.Value;

        /// <summary>
        /// ライブラリ画面の表示は不要なため0固定で返却
        /// </summary>
        public int EquipmentLevel => 0;

        /// <summary>
        /// Unlike the fixed lock and new values, the grade is shown, taken from the group's rarity.
        /// </summary>
        public bool IsGradeDisplay => true;

        public int Grade => _content.EquipmentGroup.Rarity.Value;

        public Program.Scripts.Domains.Equipment.EquipType TypeId => _content.EquipmentGroup.MainEffectMaster.Type;

        public bool IsLock => false; // ライブラリ画面では表示をしないため、常にfalseを返却

        public bool IsNew => false; // ライブラリ画面では表示をしないため、常にfalseを返却

        public IObservable<bool> IsLockObservable => _isLocked;

        /// <summary>
        /// ガシャによる排出有無が未獲得に影響するため、ガシャで手に入る装備はライブラリに存在する場合のみ獲得済み表示となる
        /// </summary>
        public IObservable<bool> IsGrayOuted => _isGrayOuted;

        public bool IsTouchable => true;

        public string EquipmentResourceID => _content.EquipmentGroup.ResourceID;

        public void OnClick()
        {
            // The sound plays before the acquisition check, so acquired and unacquired taps sound
            // the same.
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);

            // Reads the value captured at construction; false means acquired, and only then is the
            // popup initialized with the entry and opened.
            if (_isGrayOuted.Value == false)
            {
                var transition = PopupController.Instance.GetTransition<LibraryEquipmentDetailTransition>();
                transition.Initialize(_content);
                TransitionController.Instance.Transition(transition);
            }
        }

        public void OnLongPress()
        {
        }

        private readonly EquipmentLibraryContent _content;
        private readonly BehaviorSubject<bool> _isLocked;
        private readonly BehaviorSubject<bool> _isGrayOuted;
    }
}
