/*
 * Converts one SellProfit message from the sell-table response into a SellCharacterProfit row,
 * wrapping grade and valuation in their value types and converting the items through
 * SellCharacterProfitItemFactory.
 */
using System.Linq;
using App.Models;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Character.Status;

namespace Program.Scripts.Domains.Character.Sale {
    public class SellCharacterProfitsFactory {
        public static SellCharacterProfit Make(SellProfit protbuf) {
            var level = (int)protbuf.level;
            var grade = new Grade((int)protbuf.grade);
            var valuation = new Valuation((int)protbuf.valuation);
            var items = SellCharacterProfitItemFactory.MakeList(protbuf.items).ToList();
            return new SellCharacterProfit(level, grade, valuation, items);
        }
    }
}
