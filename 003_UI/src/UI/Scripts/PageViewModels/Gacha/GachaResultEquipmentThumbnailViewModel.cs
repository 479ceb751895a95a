/*
 * Backs one equipment thumbnail on the gacha result screen. Its read-only properties forward to
 * the wrapped equipment. A tap and a long press both run the same handler. That handler plays a
 * sound and then branches. Material equipment gets a common popup with a small thumbnail. Any
 * other equipment gets the full equipment detail transition, built from the equipment and the
 * character list passed in.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Character;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.Parts;
using UI.Scripts.UIEnum;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Sound;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using EquipType = Program.Scripts.Domains.Equipment.EquipType;


namespace UI.Scripts.PageViewModels.Gacha
{
    public class GachaResultEquipmentThumbnailViewModel : Interfaces.Equipment.ICommonEquipmentThumbnailViewModel
    {
        private const int POPUP_ID = 65;
        /// <summary>
        /// Puts the name and the flavor text on two lines: for name A and flavor text B the popup
        /// body becomes "A\nB".
        /// </summary>
        private const string POPUP_TEXT_FORMAT = "{0}\n{1}";

        private readonly Program.Scripts.Domains.Equipment.Equipment _equipment;
        private readonly List<Program.Scripts.Domains.Character.Character> _characters;

        public GachaResultEquipmentThumbnailViewModel(Program.Scripts.Domains.Equipment.Equipment equipment, List<Program.Scripts.Domains.Character.Character> characters)
        {
            _equipment = equipment;
            _characters = characters;

            // Built once from the lock flag at construction, and nothing in this class updates it
            // later, so it holds that starting value.
            IsLockObservable = new ReactiveProperty<bool>(_equipment.IsLock);
            // Result thumbnails are never grayed out; nothing in this class changes this value
            // from false.
            IsGrayOuted = new ReactiveProperty<bool>(false);
        }

        public int EquipmentID => _equipment.EquipmentID;

        public int EquipmentLevel => _equipment.CurrentLevel;

        public bool IsGradeDisplay => true;

        public int Grade => _equipment.Grade;

        public EquipType TypeId => _equipment.TypeId;

        public bool IsLock => _equipment.IsLock;

        public IObservable<bool> IsLockObservable { get; }

        public IObservable<bool> IsGrayOuted { get; }

        public bool IsTouchable => true;

        public bool IsNew => _equipment.IsNew;

        public string EquipmentResourceID => _equipment.EquipmentResourceId;
        
        public void OnClick()
        {
            OpenEquipmentDetail();
        }

        public void OnLongPress()
        {
            OpenEquipmentDetail();
        }

        /// <summary>
        /// Shared by click and long press, so both gestures behave the same. The sound plays first,
        /// before either branch runs.
        /// </summary>
        private void OpenEquipmentDetail()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);
            if (_equipment.IsMaterial)
            {
                var commonPopupTransition = PopupController.Instance.GetCommonPopupTransition(POPUP_ID);
                commonPopupTransition.Config.BodyText = string.Format(POPUP_TEXT_FORMAT, _equipment.Name, _equipment.Group.FlavorText);
                var equipmentCommonThumbnailViewModel = new MaterialEquipmentPopupCommonThumbnailViewModel(_equipment);
                // The popup shows an extra prefab, and this callback binds that prefab's
                // CommonEquipmentThumbnail component to a thumbnail model for the material.
                commonPopupTransition.Config.BindForOtherPrefab = o => o.GetComponent<CommonEquipmentThumbnail>().Bind(equipmentCommonThumbnailViewModel);
                // Any button on this popup just closes it; the select type the button reports is
                // ignored.
                PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_ID)
                    .Subscribe(selectType => { PopupController.Instance.CloseStartAsCoroutine(); });
            }
            else
            {
                var equipmentDetailTransition =
                    PopupController.Instance.GetTransition<EquipmentDetailTransition>();
                // The detail view receives the character list given to the constructor; the gacha
                // result screen passes an empty one.
                equipmentDetailTransition.Bind(new EquipmentViewModel(_equipment, _characters));
                SingletonMonoBehaviour<TransitionController>.Instance.Transition(equipmentDetailTransition);
            }
        }
    }
}
