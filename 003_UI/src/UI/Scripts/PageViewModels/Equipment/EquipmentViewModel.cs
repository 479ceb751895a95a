/*
 * Wraps one domain Equipment and a list of characters so that a single object can act as every
 * equipment view-model interface it implements. Nearly every member forwards to the equipment. The
 * class keeps a little state of its own: a grey-out flag, the previously selected number, fixed
 * visibility flags and two click subjects. A long press plays a sound and then opens one of two
 * popups. For material equipment it opens a common popup with a thumbnail. For other equipment it
 * opens a detail page that gets a new view model over the same equipment and characters.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Equipment
{
    /// <summary>
    /// 本来装備品に実装されていてもいいが
    /// 本来不要で、おかしなインターフェースが大量についている
    /// </summary>
    [Obsolete("こんなクラスは使ってはいけない")]
    public class EquipmentViewModel : ICommonThumbnailEquipmentStatusViewModel, IDetailEquipmentThumbnailViewModel,
                                      IEquipmentDetailAViewModel, IDuringWearFitmentViewModel,
                                      IEquipmentParametersViewModel, IUserEquipmentThumbnailViewModel,
                                      ICommonEquipmentThumbnailViewModel, IEquipEffectInformation,
                                      IUserEquipmentInformationViewModel, IEquipMasterParameters
    {
        /// <summary>
        /// The character list is kept by reference and handed unchanged to the detail view opened
        /// on a long press.
        /// </summary>
        public EquipmentViewModel(Program.Scripts.Domains.Equipment.Equipment equipment,
                                  List<Program.Scripts.Domains.Character.Character> characters)
        {
            _equipment = equipment;
            _characters = characters;
        }

        public Program.Scripts.Domains.Equipment.Equipment Equipment => _equipment;

        public List<Program.Scripts.Domains.Character.Character> HavingCharacterList => _characters;
        

        /// <summary>
        /// Both thumbnail accessors return this instance, so callers that ask for a detail
        /// thumbnail get the same object back.
        /// </summary>
        public IDetailEquipmentThumbnailViewModel DetailEquipmentThumbnailViewModel => this;

        public IDetailEquipmentThumbnailViewModel EquipmentThumbnailViewModel => this;

        /// <summary>
        /// ID and Id both read the equipment's ID value; EquipmentID and EquipmentId read two
        /// different members of the equipment.
        /// </summary>
        public int ID => _equipment.ID.Value;

        public int MaxLevel => _equipment.MaxLevel;

        public int EquipmentID => _equipment.EquipmentID;

        public int Id => _equipment.ID.Value;

        public string EquipmentId => _equipment.EquipmentId;

        public string EquipmentName => _equipment.EquipmentName;

        public string Name => _equipment.Name;

        public string FlavorText => _equipment.FlavorText;

        public bool IsGradeDisplay => true;

        public bool IsMaterial => _equipment.IsMaterial;

        public int Grade => _equipment.Grade;

        public int EquipmentGrade => _equipment.Grade;

        public int Valuation => _equipment.Valuation;

        public EquipType TypeId => _equipment.TypeId;

        public string MainEffect => _equipment.MainEffect;

        public string MainEffectCurrentValue => _equipment.MainEffectCurrentValue;

        public IObservable<string> ChangeMainEffectValue()
        {
            return _equipment.ChangeMainEffectValue();
        }

        public string SubEffect => _equipment.SubEffect;

        public string SubEffectValue => _equipment.SubEffectValue;

        public string RandomEffect => _equipment.RandomEffect;

        public string RandomEffectValue => _equipment.RandomEffectValue;

        public Effect Main => _equipment.Main;

        public Effect Sub => _equipment.Sub;

        public Effect Random => _equipment.Random;

        public int UserEquipID => _equipment.UserEquipID;

        /// <summary>
        /// Gives the equipped character ID at the moment of reading; ChangeEquipedCharacter gives
        /// the stream of later changes.
        /// </summary>
        public int EquippedCharacter => _equipment.EquippedCharacterID.Value;

        public IObservable<int> ChangeEquipedCharacter()
        {
            return _equipment.ChangeEquipedCharacter();
        }

        public void SetEquipedCharacterID(int characterId)
        {
            _equipment.SetEquipedCharacterID(characterId);
        }

        public bool IsLock => _equipment.IsLock;

        public void SetEquipLock(bool equipLock)
        {
            _equipment.SetEquipLock(equipLock);
        }

        /// <summary>
        /// Routes through SetEquipLock, so both interface methods end in the same equipment call.
        /// </summary>
        public void SetLock(bool isLocked)
        {
            SetEquipLock(isLocked);
        }

        /// <summary>
        /// Compares the argument with the equipment's current lock, e.g. CompareLock(true) on
        /// locked equipment returns true, and on unlocked equipment returns false.
        /// </summary>
        public bool CompareLock(bool isLock)
        {
            return isLock == IsLock;
        }

        public IObservable<bool> IsLockObservable => _equipment.IsLockObservable;

        public IObservable<bool> IsGrayOuted => _isGrayOuted.AsObservable();

        /// <summary>
        /// The grey-out state lives only in this view model, not on the equipment, and starts
        /// false. As a ReactiveProperty it hands its current value to each new subscriber.
        /// </summary>
        private readonly BoolReactiveProperty _isGrayOuted = new BoolReactiveProperty(false);

        public void SetGrayOutedFlag(bool isGrayOut)
        {
            _isGrayOuted.Value = isGrayOut;
        }

        public string EquipmentResourceID => _equipment.EquipmentResourceId;

        public void OnClick()
        {
        }

        /// <summary>
        /// Plays the common long-press sound first, then picks a popup by whether the equipment is
        /// a material.
        /// </summary>
        public void OnLongPress()
        {
            SoundPlayer.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);

            if (_equipment.IsMaterial) //restrictionsの場合
            {
                // Fetches the common popup transition registered under POPUP_ID and fills in its
                // config before it is shown.
                var commonPopupTransition = PopupController.Instance.GetCommonPopupTransition(POPUP_ID);
                // The body text is the equipment name and its group's flavor text on two lines,
                // joined by POPUP_TEXT_FORMAT.
                commonPopupTransition.Config.BodyText =
                    string.Format(POPUP_TEXT_FORMAT, _equipment.Name, _equipment.Group.FlavorText);
                // The thumbnail view model is built once, and the bind callback attaches it to the
                // popup's extra prefab; that prefab must carry a CommonEquipmentThumbnail
                // component.
                var thumbnailViewModel = new MaterialEquipmentPopupCommonThumbnailViewModel(_equipment);
                commonPopupTransition.Config.BindForOtherPrefab = o =>
                                                                      o.GetComponent<CommonEquipmentThumbnail>().Bind(
                                                                                                                      thumbnailViewModel);
                // Whichever popup button is chosen, the popup is closed.
                PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_ID).Subscribe(selectType =>
                                                                                                   PopupController
                                                                                                      .Instance
                                                                                                      .CloseStartAsCoroutine());
            }
            else //通常の装備の場合
            {
                // A new EquipmentViewModel over the same equipment and characters is bound to the
                // detail page, so that page starts with its own grey-out flag and last selected
                // number.
                var popupClickTransition = PopupController.Instance.GetTransition<EquipmentDetailTransition>();
                popupClickTransition.Bind(new EquipmentViewModel(_equipment, _characters));
                TransitionController.Instance.Transition(popupClickTransition);
            }
        }

        /// <summary>
        /// These subjects are fed only by OnNextClickObservable and OnNextLongPressObservable;
        /// OnClick and OnLongPress do not touch them.
        /// </summary>
        private UniRx.Subject<Unit> _clickSubject = new UniRx.Subject<Unit>();
        private UniRx.Subject<Unit> _longPressSubject = new UniRx.Subject<Unit>();


        public bool IsTouchable => _equipment.IsTouchable;

        public int EquipmentLevel => _equipment.CurrentLevel;

        public int CurrentLevel => _equipment.CurrentLevel;

        public bool IsNew => _equipment.IsNew;

        public IObservable<int> ChangeSelectNumber()
        {
            return _equipment.ChangeSelectNumber();
        }

        public void SetSelectNumber(int selectNumber)
        {
            _equipment.SetSelectNumber(selectNumber);
        }

        public int CurrentLevelExperiencePoint => _equipment.CurrentLevelExperiencePoint;

        public int NextLevelExperiencePoint => _equipment.NextLevelExperiencePoint;

        public IReadOnlyReactiveProperty<bool> IsSelected => _equipment.IsSelected;

        /// <summary>
        /// Read from the equipment on every access, so it always reflects the equipment's current
        /// selection.
        /// </summary>
        public int SelectedNumber => _equipment.GetSelectNumber();

        public int LastSelectedNumber => _lastSelectedNumber;

        /// <summary>
        /// The current number is recorded before the equipment is unselected, so LastSelectedNumber
        /// keeps it; e.g. selected as 3, then Unselected, gives LastSelectedNumber 3.
        /// </summary>
        public void Unselected()
        {
            _lastSelectedNumber = SelectedNumber;
            _equipment.Unselected();
        }

        /// <summary>
        /// Also records the number held before the change: e.g. holding 2, Selected(5) sets
        /// LastSelectedNumber to 2 before the equipment takes 5.
        /// </summary>
        public void Selected(int selectedNumber)
        {
            _lastSelectedNumber = SelectedNumber;
            _equipment.Selected(selectedNumber);
        }

        private const int POPUP_ID = 65;
        private const string POPUP_TEXT_FORMAT = "{0}\n{1}";

        private readonly Program.Scripts.Domains.Equipment.Equipment _equipment;
        private readonly List<Program.Scripts.Domains.Character.Character> _characters;

        /// <summary>
        /// Stays 0 until Selected or Unselected is first called.
        /// </summary>
        private int _lastSelectedNumber = 0;

        /// <summary>
        /// The visibility flags are set here and never changed by this class: the name is hidden,
        /// while the icon and the character thumbnail are shown.
        /// </summary>
        public bool IsActiveEquipmentName => _isActiveEquipmentName;
        private bool _isActiveEquipmentName = false;

        public bool IsActiveEquipmentIcon => _isActiveEquipmentIcon;
        private bool _isActiveEquipmentIcon = true;

        public bool IsActiveCharacterThumbnail => _isActiveBattleCharacterThumbnail;
        private bool _isActiveBattleCharacterThumbnail = true;

        public BoolReactiveProperty IsEquipmentCharacter
        {
            get { return null; }
        }

        public void OnNextClickObservable()
        {
            _clickSubject.OnNext(Unit.Default);
        }

        public void OnNextLongPressObservable()
        {
            _longPressSubject.OnNext(Unit.Default);
        }

        /// <summary>
        /// Returns the subject itself, so subscribers receive every OnNextClickObservable call made
        /// after they subscribe.
        /// </summary>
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
