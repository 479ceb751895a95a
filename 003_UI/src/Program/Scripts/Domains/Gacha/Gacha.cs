/*
 * Describes one gacha: its id, its button resource ids, how many times it has been bought against
 * the allowed count, how many draws one purchase gives, and its cost. The checks read these fields
 * and hand cost questions to GachaCost, and CanBePaidBy compares that cost with a player's
 * currency.
 */
using Program.Scripts.Domains.MyData;

namespace Program.Scripts.Domains.Gacha
{
    public class Gacha
    {
        public ID GachaId;
        public string GachaButtonLeftResouceId;
        public string GachaButtonRightResouceId;
        public int ConsumedTimes;
        public int NumberAllowForBuy;
        public int NumberGacheForGroupBuy;
        public GachaCost GachaCost;

        public Gacha(int gachaId, string gachaButtonLeftResouceId, string gachaButtonRightResouceId, int consumedTimes, int numberAllowForBuy, int numberGacheForGroupBuy, GachaCost gachaCost)
        {
            GachaId = new ID(gachaId);
            GachaButtonLeftResouceId = gachaButtonLeftResouceId;
            GachaButtonRightResouceId = gachaButtonRightResouceId;
            ConsumedTimes = consumedTimes;
            NumberAllowForBuy = numberAllowForBuy;
            NumberGacheForGroupBuy = numberGacheForGroupBuy;
            GachaCost = gachaCost;
        }

        public bool IsConsumedMaxCount()
        {
            // A negative allowed count means no limit, so the gacha is never at its maximum; an
            // allowed count of zero counts as already at the maximum.
            if(NumberAllowForBuy < 0) return false;

            return NumberAllowForBuy <= ConsumedTimes;
        }

        public bool IsContinuity()
        {
            return NumberGacheForGroupBuy > 1;
        }
        
        public bool IsOneShot()
        {
            return NumberGacheForGroupBuy == 1;
        }

        public bool IsCurrencyGacha()
        {
            return GachaCost.IsCurrencyType();
        }

        public bool IsPaidOnlyCurrencyGacha()
        {
            return GachaCost.IsPaidOnlyCurrencyType();
        }
        
        public bool IsGoldGacha()
        {
            return GachaCost.IsGoldType();
        }

        public bool IsFreeCost()
        {
            return GachaCost.IsFree;
        }

        public bool CanBePaidBy(ConsumableCurrencyData currencyData)
        {
            // The checks run in this order: free, gold, paid-only, then any currency. Paid-only
            // must come before the general currency check, because IsCurrencyGacha is also true
            // for CurrencyPaidOnly. Only the first cost amount is compared; for example, a cost of
            // 300 against 250 paid plus 100 free fails as paid-only but passes as general
            // currency.
            if (IsFreeCost()) return true;
            if (IsGoldGacha()) return currencyData.Gold.Value.Value >= GachaCost.CurrencyRequest;
            if (IsPaidOnlyCurrencyGacha()) return currencyData.MainCurrency.Value.PaidAmount >= GachaCost.CurrencyRequest;
            if (IsCurrencyGacha()) return currencyData.MainCurrency.Value.TotalAmount >= GachaCost.CurrencyRequest;
            return false;
        }

        public bool IsReachingLimit()
        {
            // Unlike IsConsumedMaxCount, an allowed count of zero never counts as reached here.
            return NumberAllowForBuy > 0 && ConsumedTimes >= NumberAllowForBuy;
        }
    }
}
