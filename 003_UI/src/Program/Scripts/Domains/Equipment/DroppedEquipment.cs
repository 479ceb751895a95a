/*
 * Pairs a dropped Equipment with its count and with a rarity that is parsed from text.
 */
using System;
using BattleStage.Scripts.Domain.Item;

namespace Program.Scripts.Domains.Equipment
{
    public class DroppedEquipment
    {
        public Equipment Equipment;
        public int Count;
        public DropItemRarity Rarity;

        public DroppedEquipment(Equipment equipment, int count, string rarity)
        {
            Equipment = equipment;
            Count = count;
            // Parsing ignores case, so any casing of a member name matches; text that matches no
            // member throws ArgumentException, and null throws ArgumentNullException.
            Rarity = (DropItemRarity)Enum.Parse(typeof(DropItemRarity), rarity, true);
        }
    }
}
