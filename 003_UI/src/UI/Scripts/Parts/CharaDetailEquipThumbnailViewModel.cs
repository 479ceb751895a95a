/*
 * Wraps one domain equipment object so the character detail screen can show it as a common
 * equipment thumbnail. Most properties read straight through to the wrapped equipment at each
 * access, with nothing cached. Grade display and touch are fixed on, and gray-out is fixed off.
 * Click and long press do the same thing: they play the common sound effect and open the equipment
 * detail popup, bound to a new EquipmentViewModel over the same equipment.
 */
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;

namespace UI.Scripts.Parts
{
    public class CharaDetailEquipThumbnailViewModel : Interfaces.Equipment.ICommonEquipmentThumbnailViewModel
    {
        #region Field

        readonly Program.Scripts.Domains.Equipment.Equipment _equipment;

        #endregion Field


        #region Constructor

        public CharaDetailEquipThumbnailViewModel(Program.Scripts.Domains.Equipment.Equipment equipment)
        {
            _equipment = equipment;
        }

        #endregion Constructor


        #region Public Property

        public int EquipmentID => _equipment.EquipmentID;
        public int EquipmentLevel => _equipment.CurrentLevel;
        public bool IsGradeDisplay => true;
        public int Grade => _equipment.Grade;
        public EquipType TypeId => _equipment.TypeId;
        public bool IsLock => _equipment.IsLock;
        public bool IsNew => _equipment.IsNew;
        public IObservable<bool> IsLockObservable => _equipment.IsLockObservable;
        /// <summary>
        /// Each read builds a new BoolReactiveProperty holding false, so a subscriber gets false
        /// once and never a later change.
        /// </summary>
        public IObservable<bool> IsGrayOuted => new BoolReactiveProperty(false);
        public bool IsTouchable => true;
        public string EquipmentResourceID => _equipment.EquipmentResourceId;

        #endregion Public Property


        #region Public Method

        public void OnClick()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);

            //装備詳細遷移
            var transition = PopupController.Instance.GetTransition<EquipmentDetailTransition>();
            transition.Bind(new EquipmentViewModel(_equipment, null));
            SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
        }

        /// <summary>
        /// Has the same body as OnClick, so a change to one must be copied to the other by hand.
        /// </summary>
        public void OnLongPress()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);

            //装備詳細遷移
            var transition = PopupController.Instance.GetTransition<EquipmentDetailTransition>();
            transition.Bind(new EquipmentViewModel(_equipment, null));
            SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
        }

        #endregion Public Method
    }
}
