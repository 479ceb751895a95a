/*
 * Lists EquipmentLibraryContent entries or gets one by GroupID, here the Equipment.Group type
 * rather than the character one.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Library.Equipment;
using Program.Scripts.Domains.Equipment.Group;

namespace Program.Scripts.Infrastructures.Http.Library.Equipment
{
    public interface IEquipmentLibraryContentHttp
    {
        IObservable<IEnumerable<EquipmentLibraryContent>> GetList();

        IObservable<EquipmentLibraryContent> Get(GroupID groupID);
    }
}
