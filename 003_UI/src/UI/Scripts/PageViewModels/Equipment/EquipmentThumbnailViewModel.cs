/*
 * Two read-only thumbnail adapters over a domain Equipment, for places where a thumbnail is shown
 * but must not respond to input. Both pass level, grade, type, lock stream and resource ID through
 * from the wrapped equipment. Both always show the grade, never grey out, report themselves as
 * untouchable and ignore clicks and long presses. They differ only in IsNew: the grade/lock
 * confirmation one passes the equipment's flag through, while the material popup one always
 * reports false.
 */
using System;
using UI.Scripts.Interfaces.Equipment;
using UniRx;

namespace UI.Scripts.PageViewModels.Equipment
{
    /// <summary>
    /// ゴールドチェック画面用のサムネイルViewMOdel
    /// </summary>
    public class GradeLockConfirmEquipmentThumbnailViewModel : ICommonEquipmentThumbnailViewModel
    {
        public GradeLockConfirmEquipmentThumbnailViewModel(
            Program.Scripts.Domains.Equipment.Equipment equipment)
        {
            _equipment = equipment;
        }

        public int EquipmentLevel => _equipment.CurrentLevel;

        public bool IsGradeDisplay => true;

        public int Grade => _equipment.Grade;

        public Program.Scripts.Domains.Equipment.EquipType TypeId => _equipment.TypeId;

        /// <summary>
        /// Taken from the equipment, so the new mark can still appear on the confirmation screen.
        /// </summary>
        public bool IsNew => _equipment.IsNew;

        public IObservable<bool> IsLockObservable => _equipment.IsLockObservable;

        /// <summary>
        /// A new property holding false is created on each read, so the thumbnail never greys out.
        /// </summary>
        public IObservable<bool> IsGrayOuted => new BoolReactiveProperty(false);

        public bool IsTouchable => false;

        public string EquipmentResourceID => _equipment.EquipmentResourceId;

        public void OnClick()
        {
        }

        public void OnLongPress()
        {
        }

        private readonly Program.Scripts.Domains.Equipment.Equipment _equipment;
    }

    /// <summary>
    /// 装備品ダイアログ（素材装備品）のみのViewModel
    /// </summary>
    public class MaterialEquipmentPopupCommonThumbnailViewModel : ICommonEquipmentThumbnailViewModel
    {
        public MaterialEquipmentPopupCommonThumbnailViewModel(Program.Scripts.Domains.Equipment.Equipment
                                                                  equipment)
        {
            _equipment = equipment;
        }

        public int EquipmentLevel => _equipment.CurrentLevel;

        public bool IsGradeDisplay => true;

        public int Grade => _equipment.Grade;

        public Program.Scripts.Domains.Equipment.EquipType TypeId => _equipment.TypeId;

        /// <summary>
        /// Always false, so the material popup never shows a new mark.
        /// </summary>
        public bool IsNew => false;

        public IObservable<bool> IsLockObservable => _equipment.IsLockObservable;

        /// <summary>
        /// Same as the confirmation variant: a fresh false value each time, never greyed out.
        /// </summary>
        public IObservable<bool> IsGrayOuted => new BoolReactiveProperty(false);

        public bool IsTouchable => false;

        public string EquipmentResourceID => _equipment.EquipmentResourceId;

        public void OnClick()
        {
        }

        public void OnLongPress()
        {
        }

        private readonly Program.Scripts.Domains.Equipment.Equipment _equipment;
    }
}
