/*
 * Represents one equipment tile on the selected-ticket screen. The constructor copies display
 * values from the equipment once. It also subscribes to a selected-equipment stream that every
 * tile shares, so the highlight follows whichever equipment the parent publishes. OnClick only
 * reports the tapped equipment through ClickedEquipmentAsObservable; the tile never marks itself
 * selected and waits for the shared stream to emit instead. A long press opens the library
 * equipment detail popup for the equipment's group.
 */
using System;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.SelectScreen;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.SelectedTicket
{
    using Equipment = Program.Scripts.Domains.Equipment.Equipment;
    public class SelectEquipmentSubjectViewModel : ISelectEquipmentSubjectViewModel, ICommonEquipmentThumbnailViewModel
    {
        private readonly Equipment _equipment;
        
        private readonly ReactiveProperty<bool> _isLockSubject = new ReactiveProperty<bool>(false);
        private readonly ReactiveProperty<bool> _isGrayOuted = new ReactiveProperty<bool>(false);
        private readonly ReactiveProperty<bool> _isSelected = new ReactiveProperty<bool>(false);

        private readonly Subject<Equipment> _pressSubject = new Subject<Equipment>();

        public SelectEquipmentSubjectViewModel(Equipment equipment, IObservable<Equipment> selectedEquipment, bool isTouchable = true)
        {
            _equipment = equipment;
            EquipmentID = equipment.ID.Value;
            EquipmentResourceID = equipment.EquipmentResourceId;
            EquipmentLevel = equipment.CurrentLevel;
            Grade = equipment.Grade;
            TypeId = equipment.TypeId;
            IsNew = equipment.IsNew;
            // The shown count is fixed at 1 here, whereas item tiles take their count from the
            // item.
            AcquitionNumber = 1;
            IsTouchable = isTouchable;

            // Matching uses MasterID, not ID, so every tile whose equipment shares the selected
            // one's master ID is highlighted. A null value, such as a BehaviorSubject's initial
            // one, clears the highlight.
            selectedEquipment.Subscribe(equip => _isSelected.Value = equip != null && _equipment.MasterID == equip.MasterID);
        }

        public int EquipmentID { get; }
        
        public int EquipmentLevel { get; }
        
        public bool IsGradeDisplay => true;
        
        public int Grade { get; }
        
        public EquipType TypeId { get; }
        
        public bool IsLock { get; }
        
        public bool IsNew { get; }
        
        public int AcquitionNumber { get; }

        public IObservable<bool> IsLockObservable => _isLockSubject;
        
        public IObservable<bool> IsGrayOuted => _isGrayOuted;
        
        public IObservable<bool> IsSelected => _isSelected;
        public bool IsTouchable { get; }

        public string EquipmentResourceID { get; }

        public void OnClick()
        {
            // Publishing here does not change _isSelected; the highlight only moves once the
            // parent pushes this equipment into the shared selected stream.
            _pressSubject.OnNext(_equipment);
        }

        public void OnLongPress()
        {
            var transition = PopupController.Instance.GetTransition<LibraryEquipmentDetailTransition>();
            // Initialize runs before the transition is handed to TransitionController, so the
            // transition already holds the equipment's group ID when it starts.
            transition.Initialize(_equipment.Group.ID);
            TransitionController.Instance.Transition(transition);
        }

        public IObservable<Equipment> ClickedEquipmentAsObservable() => _pressSubject;
    }
}
