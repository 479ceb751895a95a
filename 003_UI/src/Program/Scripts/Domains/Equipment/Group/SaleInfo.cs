/*
 * Sale price data for an equipment group: base gold, a per-level gold increase and an item profit.
 */
using System;
using Program.Scripts.Domains.Equipment.Sale;

namespace Program.Scripts.Domains.Equipment.Group
{
    public class SaleInfo
    {
        public SaleInfo(
            int gold,
            float increaseGoldPerLevel,
            EquipmentSellProfit itemProfit)
        {
            Gold = gold;
            ItemProfit = itemProfit;
            IncreaseGoldePerLevel = increaseGoldPerLevel;
        }

        public int Gold { get; }
        public float IncreaseGoldePerLevel { get; }
        public EquipmentSellProfit ItemProfit { get; }

        /// <summary>
        /// Level 1 yields Gold, and each level above adds the increase before flooring. For
        /// example, Gold 100, increase 2.5 and level 4 give 100 + 7.5 = 107.5, which floors to 107.
        /// </summary>
        public int CalcGoldByLevel(int level) =>
            (int) Math.Floor(Gold + (level - 1) * IncreaseGoldePerLevel);
    }
}
