/*
 * Receipt after receiving presents, with separate result lists for items, characters and
 * equipment.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.Present
{
    public interface IReceiptListViewModel
    {
        List<IResultItemViewModel> ReceivedItemsViewModel { get; }
        List<IResultCharacterViewModel> ReceivedCharactersViewModel { get; }
        List<IResultEquipmentViewModel> ReceivedEquipmentsViewModel { get; }
    }
}
