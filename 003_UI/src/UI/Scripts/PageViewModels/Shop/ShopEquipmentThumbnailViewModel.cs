/*
 * Presents a domain equipment item as a shop thumbnail. ID, resource ID, level, grade and type are
 * copied when the object is built, and lock and new are reported as false. A click and a long
 * press both run ShowGoodsData, which plays a sound under a short loading overlay. It then opens a
 * common popup for material equipment, binding this same view model into the popup's thumbnail, or
 * it moves to the library equipment detail page by group ID.
 */
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Parts;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Shop
{
    public class ShopEquipmentThumbnailViewModel : ICommonEquipmentThumbnailViewModel
    {
        /// <summary>
        /// Passed both when fetching the popup transition and when watching its buttons, so the two
        /// calls refer to the same popup.
        /// </summary>
        private const int POPUP_ID = 65;
        private const string POPUP_TEXT_FORMAT = "{0}\n{1}";

        private readonly Program.Scripts.Domains.Equipment.Equipment _equipment;
        private readonly Subject<ID> _equipmentSubject;

        /// <summary>
        /// Starts as false and backs IsLockObservable.
        /// </summary>
        public readonly ReactiveProperty<bool> _isLockSubject = new ReactiveProperty<bool>(false);
        /// <summary>
        /// Being a BehaviorSubject seeded with false, it hands false to each new subscriber at
        /// once.
        /// </summary>
        private readonly IObservable<bool> _isGrayOuted = new BehaviorSubject<bool>(false);

        public ShopEquipmentThumbnailViewModel(Program.Scripts.Domains.Equipment.Equipment equipment, bool isTouchable, bool isShowLevel)
        {
            IsTouchable = isTouchable;
            EquipmentResourceID = equipment.EquipmentResourceId;
            EquipmentID = equipment.EquipmentID;
            // With isShowLevel false the level is reported as 0 whatever the item's current level
            // is.
            EquipmentLevel = isShowLevel ? equipment.CurrentLevel : 0;
            Grade = equipment.Grade;
            TypeId = equipment.TypeId;
            _equipment = equipment;
            _equipmentSubject = new Subject<ID>();
        }

        public IObservable<ID> OnSelectEquipmentAsObservable { get { return _equipmentSubject; } }

        public int EquipmentID { get; private set; }
        public int EquipmentLevel { get; private set; }
        public bool IsGradeDisplay { get { return true; } }
        public int Grade { get; private set; }
        public EquipType TypeId { get; private set; }
        /// <summary>
        /// A constant false, separate from IsLockObservable, which follows _isLockSubject.
        /// </summary>
        public bool IsLock { get { return false; } }
        public bool IsNew { get { return false; } }
        public IObservable<bool> IsLockObservable { get { return _isLockSubject; } }
        public IObservable<bool> IsGrayOuted { get { return _isGrayOuted; } }
        public bool IsTouchable { get; }
        public string EquipmentResourceID { get; private set; }

        public void OnClick() { ShowGoodsData(); }

        public void OnLongPress() { ShowGoodsData(); }

        private void ShowGoodsData()
        {
            LoadingShortTransition.StartLoading();
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);
            // Material equipment shows a popup with the item's name and flavor text instead of the
            // detail page.
            if (_equipment.IsMaterial)
            {
                var popupTransition = PopupController.Instance.GetCommonPopupTransition(POPUP_ID);
                popupTransition.Config.BodyText = string.Format(POPUP_TEXT_FORMAT, _equipment.Name, _equipment.Group.FlavorText);
                popupTransition.Config.BindForOtherPrefab = o =>
                {
                    // Binds this view model itself, so the popup thumbnail shows the same ID,
                    // grade and level as the shop entry.
                    o.GetComponent<CommonEquipmentThumbnail>().Bind(this, false, false);
                };

                // Any button on the popup closes it.
                PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_ID)
                    .Subscribe(selectType =>
                    {
                       PopupController.Instance.CloseStartAsCoroutine();
                    });

                LoadingShortTransition.EndLoading();
                return;
            }

            // Non-material equipment opens the library detail page for its group, and loading ends
            // after the transition has been requested.
            var transition = PopupController.Instance.GetTransition<LibraryEquipmentDetailTransition>();
            transition.Initialize(_equipment.Group.ID);
            SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
            LoadingShortTransition.EndLoading();
        }
    }
}
