/*
 * Builds the dropped item with EquipmentFactory and pairs it with the drop's count and rarity into
 * a DroppedEquipment.
 */
using App.Models;
using Program.Scripts.Domains.Equipment;

namespace Program.Scripts.Infrastructures.Factories.Equipment
{
    public static class DroppedEquipmentFactory
    {
        public static DroppedEquipment Make(EquipmentDrop havingEquipment)
        {
            var equipment = EquipmentFactory.Make(havingEquipment.equipment);
            return new DroppedEquipment(equipment, havingEquipment.count, havingEquipment.rarity);
        }
    }
}
