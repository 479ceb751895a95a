/*
 * An immutable reward entry holding a type and an amount, plus a factory that builds lists of them
 * from two server message shapes, SellCharacterResult and a list of SellProfitItem, both parsed
 * the same way.
 */
using System.Collections.Generic;
using App.Models;
using SimpleJSON;

namespace Program.Scripts.Domains.Character.Sale {
    public class SellCharacterProfitItem {
        private readonly SellCharacterProfitType _profitType;
        private readonly int _totalCount;

        public SellCharacterProfitItem(SellCharacterProfitType type, int totalCount) {
            _profitType = type;
            _totalCount = totalCount;
        }
        public SellCharacterProfitType ProfitType {
            get {
                return _profitType;
            }
        }
        public int TotalCount {
            get {
                return _totalCount;
            }
        }
    }
    public static class SellCharacterProfitItemFactory {
        private const string COUNT_NODE_NAME = "count";
        /// <summary>
        /// Each profit's type string is upper-cased and parsed as a SellCharacterProfitType member
        /// name, and its attributes string is parsed as JSON whose count field becomes the amount.
        /// Example: type "gold" with attributes {"count":120} becomes GOLD, 120. Enum.Parse throws
        /// when the name matches no member, and int.Parse throws when the count is not a number.
        /// </summary>
        public static IEnumerable<SellCharacterProfitItem> MakeList(SellCharacterResult sellCharacterResult) {
            var profits = new List<SellCharacterProfitItem>();
            sellCharacterResult.profits.ForEach(result => {
                var profitType = (SellCharacterProfitType)System.Enum.Parse(typeof(SellCharacterProfitType), result.type.ToUpper());
                var attribute = SimpleJSON.JSON.Parse(result.attributes);
                var totalCount = int.Parse(attribute[COUNT_NODE_NAME].Value);
                var profit = new SellCharacterProfitItem(profitType, totalCount);
                profits.Add(profit);
            });
            return profits;
        }
        /// <summary>
        /// Same parsing as the overload above, applied to the item list carried in a sell-table
        /// row.
        /// </summary>
        public static IEnumerable<SellCharacterProfitItem> MakeList(List<SellProfitItem> profitItems) {
            var profits = new List<SellCharacterProfitItem>();
            profitItems.ForEach(result => {
                var profitType = (SellCharacterProfitType)System.Enum.Parse(typeof(SellCharacterProfitType), result.type.ToUpper());
                var attribute = SimpleJSON.JSON.Parse(result.attributes);
                var totalCount = int.Parse(attribute[COUNT_NODE_NAME].Value);
                var profit = new SellCharacterProfitItem(profitType, totalCount);
                profits.Add(profit);
            });
            return profits;
        }
    }
}
