/*
 * One row of the enhancement cost table, pairing a valuation with its cost.
 */
namespace Program.Scripts.Domains.Equipment.Table
{
    public class EquipmentEnhancementCostRow
    {
        public EquipmentEnhancementCostRow(int valuation, int cost)
        {
            Valuation = valuation;
            Cost = cost;
        }

        public int Valuation { get; }
        public int Cost { get; }
    }
}
