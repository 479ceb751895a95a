/*
 * Select screen holding the item, character and equipment thumbnail lists, each with its own
 * detail panel. OnClickSelected takes the confirm press, and OnClickSelectedAsObservable emits the
 * ticket result. Separate Unit streams raise a check popup, ShowCharacterEnoughPopup or
 * ShowEquipmentEnoughPopup. OnClose takes the close, and IsReceiveScreen is a flag the view reads.
 */
using System.Collections.Generic;
using UniRx;

namespace UI.Scripts.Interfaces.SelectScreen
{
    public interface ISelectedScreenViewModel
    {
        public List<ISelectItemSubjectViewModel> ItemSubjectViewModels { get; }
        public List<ISelectCharacterSubjectViewModel> CharacterSubjectViewModels { get; }
        public List<ISelectEquipmentSubjectViewModel> EquipmentSubjectViewModels { get; }
        public ISelectCharaDetailViewModel SelectCharaDetailViewModel { get; }
        public ISelectEquipDetailViewModel SelectEquipDetailViewModel { get; }
        public ISelectItemDetailViewModel SelectItemDetailViewModel { get; }

        public IObservable<ISelectedTicketResultViewModel> OnClickSelectedAsObservable { get; }
        public IObservable<Unit> ShowCheckPopup { get; }
        public IObservable<Unit> ShowCharacterEnoughPopup { get; }
        public IObservable<Unit> ShowEquipmentEnoughPopup { get; }
        public void OnClickSelected();
        public void OnClose();
        public bool IsReceiveScreen { get; }
    }
}
