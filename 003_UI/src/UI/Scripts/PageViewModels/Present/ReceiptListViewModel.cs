/*
 * Turns the result of a receive call into three display lists of received items, characters and
 * equipment. Each domain entry is wrapped in a result view model that also carries the received
 * count.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Present;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Present;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageViewModels.Common;

namespace UI.Scripts.PageViewModels.Present
{
    public class ReceiptListViewModel : IReceiptListViewModel
    {
        public List<IResultItemViewModel> ReceivedItemsViewModel { get; private set; }
        public List<IResultCharacterViewModel> ReceivedCharactersViewModel { get; private set; }
        public List<IResultEquipmentViewModel> ReceivedEquipmentsViewModel { get; private set; }

        public ReceiptListViewModel(ReceivePresentResult result)
        {
            var items = result.ReceivedItems;
            var characters = result.ReceivedCharacters;
            var equipments = result.ReceivedEquipments;

            // The null-conditional means a null collection in the result gives a null list, not an
            // empty one, so consumers must check for null before iterating.
            ReceivedItemsViewModel = items?.Select(CreateItemViewModel).ToList();
            ReceivedCharactersViewModel = characters?.Select(CreateCharacterViewModel).ToList();
            ReceivedEquipmentsViewModel = equipments?.Select(CreateEquipmentViewModel).ToList();
        }

        private IResultItemViewModel CreateItemViewModel(Program.Scripts.Domains.Item.Item item)
        {
            // The item's Count is cast to int explicitly before it is passed as the displayed
            // amount; characters and equipment pass their Count unchanged.
            return new ReceiveResultItemViewModel(item, (int)item.Count);
        }

        private IResultCharacterViewModel CreateCharacterViewModel(CharacterMasterInfo character)
        {
            return new ReceiveResultCharacterViewModel(character, character.Count);
        }

        private static IResultEquipmentViewModel CreateEquipmentViewModel(Program.Scripts.Domains.Equipment.Equipment equipment)
        {
            return new ReceiveResultEquipmentViewModel(equipment, equipment.Count);
        }
    }

}
