/*
 * Pairs an equipment group's master data with its acquisition time. Both are set once in the
 * constructor and have only private setters.
 */
using Program.Scripts.Domains.Equipment.Group;

namespace Program.Scripts.Domains.Library.Equipment
{
    public class EquipmentLibraryContent
    {
        public EquipmentGroupMaster EquipmentGroup { get; private set; }
        public AcquiredAt AcquiredAt { get; private set; }


        public EquipmentLibraryContent(
            EquipmentGroupMaster equipmentGroup,
            AcquiredAt acquiredAt)
        {
            EquipmentGroup = equipmentGroup;
            AcquiredAt = acquiredAt;
        }
    }
}
