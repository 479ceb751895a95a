using App.Models;
using Program.Scripts.Domains.Equipment;

namespace Program.Scripts.Infrastructures.Factories.Equipment
{
    /// <summary>
    /// Wraps a dropped equipment together with its count and rarity.
    /// </summary>
    public static class DroppedEquipmentFactory
    {
        public static DroppedEquipment Make(EquipmentDrop havingEquipment)
        {
            var character = EquipmentFactory.Make(havingEquipment.equipment);
            return new DroppedEquipment(character, havingEquipment.count, havingEquipment.rarity);
        }
    }
}
