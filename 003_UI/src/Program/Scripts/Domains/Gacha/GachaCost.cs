/*
 * Holds a gacha's cost as three parallel arrays of amounts, currency types and resource ids.
 */
using System.Linq;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Gacha
{
    public class GachaCost
    {
        public GachaCost(int[] currencyRequests,GachaCurrencyType[] gachaCurrencyTypes, string[] gachaCurrencyResourceIDs)
        {
            CurrencyRequests = currencyRequests;
            GachaCurrencyTypes = gachaCurrencyTypes;
            GachaCurrencyResourceIDs = gachaCurrencyResourceIDs;
        }
        
        public int[] CurrencyRequests { get; }
        public GachaCurrencyType[] GachaCurrencyTypes { get; }
        public string[] GachaCurrencyResourceIDs { get; }

        /// <summary>
        /// The cost is free when no amounts are given or the amounts add up to zero; for example,
        /// {0, 0} is free but {100} is not.
        /// </summary>
        public bool IsFree => CurrencyRequests.Length == 0 || CurrencyRequests.Sum() == 0;
        /// <summary>
        /// These properties read only the first element and fall back to the default value, 0 or
        /// null, when the array is empty.
        /// </summary>
        public GachaCurrencyType GachaCurrencyType => GachaCurrencyTypes.FirstOrDefault();
        public int CurrencyRequest => CurrencyRequests.FirstOrDefault();
        public string CurrencyResourceID => GachaCurrencyResourceIDs.FirstOrDefault();

        public bool IsCurrencyType()
        {
            // A match anywhere in the array counts, not just the first entry, and CurrencyPaidOnly
            // also counts as a currency type.
            return GachaCurrencyTypes.Any(type => type == GachaCurrencyType.CurrencyPaidOnly || type == GachaCurrencyType.Currency);
        }
        
        public bool IsPaidOnlyCurrencyType()
        {
            return GachaCurrencyTypes.Any(type => type == GachaCurrencyType.CurrencyPaidOnly);
        }

        public bool IsGoldType()
        {
            return GachaCurrencyTypes.Any(type => type == GachaCurrencyType.Gold);
        }
    }
}
