/*
 * Price paid in a tradeable item: how many of it, and the resource id naming which item.
 */
namespace Program.Scripts.Domains.Shop.Currency
{
    public class TradeItem
    {
        public TradeItem(int amount, string resourceID)
        {
            Amount = amount;
            ResourceID = resourceID;
        }

        public int Amount { get; private set; }

        public string ResourceID { get; private set; }
    }
}
