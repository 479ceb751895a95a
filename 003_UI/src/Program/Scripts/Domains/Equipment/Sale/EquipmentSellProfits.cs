/*
 * Result of a sale: gold earned from the sale, gold currently held, and the items gained.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Equipment.Sale
{
    public class EquipmentSellProfits
    {
        readonly int _salesGold;
        readonly int _currentGold;

        readonly IEnumerable<EquipmentSellProfit> _itemProfits;


        public EquipmentSellProfits(int salesGold, int currentGold ,IEnumerable<EquipmentSellProfit> itemProfits)
        {
            _salesGold = salesGold;
            _currentGold = currentGold;
            _itemProfits = itemProfits;
        }

        /// <summary>
        /// Computed on each read as held gold plus sale gold. For example, 500 held and 120 from
        /// the sale give 620.
        /// </summary>
        public int TotalGold { get { return this._currentGold + this._salesGold; } }


        public int SalesGold { get { return this._salesGold; } }

        public int CurrentGold { get { return this._currentGold; } }

        public IEnumerable<EquipmentSellProfit> ItemProfits { get { return this._itemProfits; } }
    }
}
