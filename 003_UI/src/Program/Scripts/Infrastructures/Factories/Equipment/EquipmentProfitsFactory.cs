/*
 * Turns a sale result into EquipmentSellProfits: the gold from this sale, totalGold, and one
 * profit entry per returned item in message order.
 */
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Domains.Equipment.Sale;

namespace Program.Scripts.Infrastructures.Factories.Equipment
{
    public static class EquipmentProfitsFactory
    {
        public static EquipmentSellProfits Make(SellEquipmentResult result)
        {
            var items = new List<EquipmentSellProfit>();
            // Items with the same itemMasterId stay as separate entries and are not merged.
            result.item.ForEach(item =>
            {
                items.Add(new EquipmentSellProfit(item.itemMasterId, item.count));
            });

            var equipmentSellProfits = new EquipmentSellProfits(
                result.salesGold,
                result.totalGold,
                items
            );
            return equipmentSellProfits;
        }
    }
}
