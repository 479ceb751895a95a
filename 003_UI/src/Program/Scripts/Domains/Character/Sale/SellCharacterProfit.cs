/*
 * One sell-table row: the rewards for selling a character at a given level, grade and valuation,
 * with a total for each reward type worked out once in the constructor.
 */
using System.Linq;
using System.Collections.Generic;
using App.Models;

namespace Program.Scripts.Domains.Character.Sale {
    public class SellCharacterProfit {
        public SellCharacterProfit(int level, Master.Grade grade, Status.Valuation valuation, List<SellCharacterProfitItem> items) {
            Level = level;
            Grade = grade;
            Valuation = valuation;
            ProfitItems = items;
            // Both keys are always present, and a type with no items sums to 0, so the lookups in
            // CharacterSaleStateStore find a key. Example: items GOLD 100, GOLD 50 and
            // SUB_CURRENCY 3 give GOLD 150 and SUB_CURRENCY 3.
            TotalMap = new Dictionary<SellCharacterProfitType, int>() {
                { SellCharacterProfitType.GOLD, items.Where(x => x.ProfitType == SellCharacterProfitType.GOLD).Sum(x => x.TotalCount)},
                { SellCharacterProfitType.SUB_CURRENCY, items.Where(x => x.ProfitType == SellCharacterProfitType.SUB_CURRENCY).Sum(x => x.TotalCount)}
            };
        }
        public int Level { get; }
        public Master.Grade Grade { get; }
        public Status.Valuation Valuation { get; }
        public List<SellCharacterProfitItem> ProfitItems { get; }
        public Dictionary<SellCharacterProfitType, int> TotalMap { get; }
    }
}
