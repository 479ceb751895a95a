/*
 * Adapts one equipment domain object into the thumbnail, detail and parameter view models used by
 * the equipment change screen, with one instance implementing all five interfaces. Most getters
 * and setters pass straight through to the equipment, while the display flags come from the
 * constructor and several values are fixed constants. A tap plays a sound and reports this card,
 * with its character ID, back to the owning view. A long press plays another sound and opens an
 * equipment detail popup built from the same equipment and character list. Separate click and
 * long-press streams emit only when their OnNext methods are called.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.SubPage;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Equipment
{
    public class CommonThumbnailEquipmentStatusViewModel : ICommonThumbnailEquipmentStatusViewModel, IDetailEquipmentThumbnailViewModel,
        IEquipmentParametersViewModel, IUserEquipmentThumbnailViewModel, ICommonEquipmentThumbnailViewModel
    {
        /// <summary>
        /// The domain object behind nearly every property and setter here; values are read from it
        /// live on each access, not cached.
        /// </summary>
        readonly Program.Scripts.Domains.Equipment.Equipment _equipment;
        readonly List<Program.Scripts.Domains.Character.Character> _characters;
        /// <summary>
        /// Passed unchanged to the parent on each click, alongside this view model.
        /// </summary>
        readonly int _uniqueCharacterID;
        readonly EquipmentChangeView _parent;
        /// <summary>
        /// Starts false and is exposed only as an observable, so nothing in this class can change
        /// it and thumbnails are never grayed out.
        /// </summary>
        readonly IObservable<bool> _isGrayOuted = new BoolReactiveProperty(false);
        /// <summary>
        /// Exposed as a mutable reactive property, so outside code is its only writer; this class
        /// only initialises it to false.
        /// </summary>
        readonly BoolReactiveProperty _isEquipmentCharacter = new BoolReactiveProperty(false);
        bool _isActiveEquipmentName;
        bool _isActiveEquipmentIcon;
        bool _isActiveBattleCharacterThumbnail;

        /// <summary>
        /// Emit only when OnNextClickObservable or OnNextLongPressObservable is called; OnClick and
        /// OnLongPress do not push into these subjects.
        /// </summary>
        Subject<Unit> _clickSubject = new Subject<Unit>();
        Subject<Unit> _longPressSubject = new Subject<Unit>();

        /// <summary>
        /// Stores references without copying; the character list kept here is the same list later
        /// handed to the long-press popup.
        /// </summary>
        public CommonThumbnailEquipmentStatusViewModel(EquipmentChangeView view, Program.Scripts.Domains.Equipment.Equipment equipment,
            List<Program.Scripts.Domains.Character.Character> characters, int uniqueCharacterID,
            bool isActiveEquipmentName, bool isActiveEquipmentIcon, bool isActiveCharacterThumbnail)
        {
            _parent = view;
            _equipment = equipment;
            _characters = characters;
            _uniqueCharacterID = uniqueCharacterID;
            _isActiveEquipmentName = isActiveEquipmentName;
            _isActiveEquipmentIcon = isActiveEquipmentIcon;
            _isActiveBattleCharacterThumbnail = isActiveCharacterThumbnail;
        }

        public List<Program.Scripts.Domains.Character.Character> HavingCharacterList
        {
            get { return _characters; }
        }

        public int ID
        {
            // Reads the reactive ID's current Value, so it reflects the latest ID at the moment of
            // the call.
            get { return _equipment.ID.Value; }
        }

        public string EquipmentName
        {
            get { return _equipment.EquipmentName; }
        }

        public string MainEffect
        {
            get { return _equipment.MainEffect; }
        }

        public string SubEffect
        {
            get { return _equipment.SubEffect; }
        }

        public string SubEffectValue
        {
            get { return _equipment.SubEffectValue; }
        }

        public string RandomEffect
        {
            get { return _equipment.RandomEffect; }
        }

        public string RandomEffectValue
        {
            get { return _equipment.RandomEffectValue; }
        }

        public IObservable<string> ChangeMainEffectValue()
        {
            return _equipment.ChangeMainEffectValue();
        }

        public string MainEffectCurrentValue
        {
            get { return _equipment.MainEffectCurrentValue; }
        }

        public string FlavorText
        {
            get { return _equipment.FlavorText; }
        }

        public IDetailEquipmentThumbnailViewModel DetailEquipmentThumbnailViewModel
        {
            // Returns itself, because this class already implements the detail interface.
            get { return this; }
        }

        public int UserEquipID
        {
            get { return _equipment.UserEquipID; }
        }

        public int EquippedCharacter
        {
            get { return _equipment.EquippedCharacterID.Value; }
        }

        public IObservable<int> ChangeSelectNumber()
        {
            return _equipment.ChangeSelectNumber();
        }

        public IObservable<int> ChangeEquipedCharacter()
        {
            return _equipment.ChangeEquipedCharacter();
        }

        public void SetSelectNumber(int selectNumber)
        {
            _equipment.SetSelectNumber(selectNumber);
        }

        public void SetEquipLock(bool equipLock)
        {
            _equipment.SetEquipLock(equipLock);
        }

        public void SetEquipedCharacterID(int characterId)
        {
            _equipment.SetEquipedCharacterID(characterId);
        }

        /// <summary>
        /// Alias for SetEquipLock, which forwards the flag to the equipment.
        /// </summary>
        public void SetLock(bool isLocked)
        {
            SetEquipLock(isLocked);
        }

        public bool CompareLock(bool isLock)
        {
            // True when the given flag matches the equipment's current lock state, e.g.
            // CompareLock(true) on a locked item returns true.
            return isLock == IsLock;
        }

        public int EquipmentID
        {
            get { return _equipment.EquipmentID; }
        }

        public int EquipmentLevel
        {
            get { return _equipment.CurrentLevel; }
        }

        /// <summary>
        /// Fixed values here and below: the grade is always shown, the thumbnail is always
        /// touchable and the last selected number is always 0.
        /// </summary>
        public bool IsGradeDisplay
        {
            get { return true; }
        }

        public int Grade
        {
            get { return _equipment.Grade; }
        }

        public EquipType TypeId
        {
            get { return _equipment.TypeId; }
        }

        public bool IsLock
        {
            get { return _equipment.IsLock; }
        }

        public bool IsNew
        {
            get { return _equipment.IsNew; }
        }

        public IObservable<bool> IsLockObservable
        {
            get { return _equipment.IsLockObservable; }
        }

        public IObservable<bool> IsGrayOuted
        {
            get { return _isGrayOuted; }
        }

        public bool IsTouchable
        {
            get { return true; }
        }

        public string EquipmentResourceID
        {
            get { return _equipment.EquipmentResourceId; }
        }

        public int LastSelectedNumber
        {
            get { return 0; }
        }

        public BoolReactiveProperty IsEquipmentCharacter
        {
            get { return _isEquipmentCharacter; }
        }

        public bool IsActiveEquipmentName
        {
            get { return _isActiveEquipmentName; }
        }

        public bool IsActiveEquipmentIcon
        {
            get { return _isActiveEquipmentIcon; }
        }

        public bool IsActiveCharacterThumbnail
        {
            get { return _isActiveBattleCharacterThumbnail; }
        }

        public void OnClick()
        {
            // The sound plays before the parent handles the click; the parent then receives this
            // instance and the stored character ID.
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE1);
            _parent.OnClickThumbnail(this, _uniqueCharacterID);
        }

        public void OnLongPress()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);
            // Fetches the detail transition from the popup controller, binds a fresh view model
            // built from the same equipment and characters, then hands it to the transition
            // controller, so binding is done before the transition starts.
            var transition = PopupController.Instance.GetTransition<EquipmentDetailTransition>();
            var equipmentModel =new EquipmentViewModel(_equipment, _characters);
            transition.Bind(equipmentModel);
            SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
        }

        public void OnNextClickObservable()
        {
            _clickSubject.OnNext(Unit.Default);
        }

        public void OnNextLongPressObservable()
        {
            _longPressSubject.OnNext(Unit.Default);
        }

        public IObservable<Unit> ClickObservable()
        {
            return _clickSubject;
        }

        public IObservable<Unit> LongPressObservable()
        {
            return _longPressSubject;
        }
    }
}
