/*
 * Projects a shared equipment subject into the streams that the equipment detail view binds to.
 * Null values are filtered out once, and every field stream is built from that filtered source.
 * Each emission builds fresh MultiTextViewModel instances for the main, sub and random effects.
 * OnClickInformation reads the subject's current value directly to open the library equipment
 * popup for the equipment's group.
 */
using System;
using UniRx;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.UIEnum;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.Interfaces.SelectScreen;
using UI.Scripts.Route;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageTransitions;


namespace UI.Scripts.Parts.SelectScreen
{
    using Equipment = Program.Scripts.Domains.Equipment.Equipment;
    public class SelectEquipDetailViewModel : ISelectEquipDetailViewModel
    {
        /// <summary>
        /// Kept so that OnClickInformation can check the current equipment synchronously.
        /// </summary>
        private readonly BehaviorSubject<Equipment> _equipmentStream;

        public IObservable<string> Name { get; }
        public IObservable<EquipType> Type { get; }
        public IObservable<int> Level { get; }
        public IObservable<int> Grade { get; }
        public IObservable<string> ResourceID { get; }
        public IObservable<int> AcquisitionNumber { get; }
        public IObservable<IMultiTextViewModel> MainEffect { get; }
        public IObservable<IMultiTextViewModel> SubEffect { get; }
        public IObservable<IMultiTextViewModel> RandomEffect { get; }

        public IObservable<Unit> OnSelectedAsObservable { get; }

        public SelectEquipDetailViewModel(BehaviorSubject<Equipment> equipmentStream)
        {
            _equipmentStream = equipmentStream;
            // A BehaviorSubject replays its current value, which may be null. Filtering here keeps
            // every projection below from dereferencing null.
            var updater = equipmentStream.Where(equipment => equipment != null);

            this.OnSelectedAsObservable = updater.AsUnitObservable();
            this.Name = updater.Select(equipment => equipment.EquipmentName);
            this.Type = updater.Select(equipment => equipment.TypeId);
            this.Level = updater.Select(equipment => equipment.CurrentLevel);
            this.Grade = updater.Select(equipment => equipment.Grade);
            this.ResourceID = updater.Select(equipment => equipment.EquipmentResourceId);
            // Always 1, so the view shows "×1".
            this.AcquisitionNumber = updater.Select(equipment => 1);
            // The main effect is paired with MainEffectCurrentValue. The sub and random effects
            // below use SubEffectValue and RandomEffectValue. The cast to the interface makes all
            // three streams share the declared element type.
            this.MainEffect = updater.Select(equipment => (IMultiTextViewModel)new MultiTextViewModel(equipment.MainEffect, equipment.MainEffectCurrentValue));
            this.SubEffect = updater.Select(equipment => (IMultiTextViewModel)new MultiTextViewModel(equipment.SubEffect, equipment.SubEffectValue));
            this.RandomEffect = updater.Select(equipment => (IMultiTextViewModel)new MultiTextViewModel(equipment.RandomEffect, equipment.RandomEffectValue));
        }

        public void OnClickInformation()
        {
            // A click made while no equipment is held in the subject does nothing.
            if (_equipmentStream.Value != null)
            {
                LibraryEquipmentDetailTransition transition = PopupController.Instance.GetTransition<LibraryEquipmentDetailTransition>();
                // The popup is opened for the equipment's group ID, not for the specific equipment
                // instance.
                transition.Initialize(_equipmentStream.Value.Group.ID);
                TransitionController.Instance.Transition(transition);
            }
        }
    }
}
