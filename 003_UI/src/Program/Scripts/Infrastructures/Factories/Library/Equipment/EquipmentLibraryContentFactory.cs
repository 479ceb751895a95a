/*
 * Builds an EquipmentLibraryContent from the DTO's equipment group, converted by
 * EquipmentGroupMasterFactory, and its acquiredAt Unix time, which is passed on as a nullable
 * DateTime.
 */
using Program.Scripts.Domains.Library.Equipment;
using Program.Scripts.Infrastructures.Factories.Equipment.Group;
using Program.Scripts.Utils;

namespace Program.Scripts.Infrastructures.Factories.Library.Equipment
{
    public class EquipmentLibraryContentFactory
    {
        public EquipmentLibraryContent Make(App.Models.EquipmentLibraryContent dto)
        {
            var equipmentGroupMaster = EquipmentGroupMasterFactory.Make(dto.equipmentGroup);
            var acquiredAt = new AcquiredAt((System.DateTime?)new UnixTime(dto.acquiredAt));
            return new EquipmentLibraryContent(equipmentGroupMaster, acquiredAt);
        }
    }
}
