/*
 * One shop listing: the sales item id, what is sold (GoodsContents), its price (Currency), when
 * the sale ends and its LimitedSale data. It only stores the values passed to the constructor.
 */
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.Shop.Currency;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Shop
{
    public class Goods
    {
        public Goods(int salesItemID, GoodsContents goodsContents, Currency.Currency currency, SalesEndTime salesEndTime, LimitedSale limitedSale)
        {
            SalesItemID = salesItemID;
            GoodsContents = goodsContents;
            Currency = currency;
            SalesEndTime = salesEndTime;
            LimitedSale = limitedSale;
        }

        public int SalesItemID { get; }

        public GoodsContents GoodsContents { get; }

        public Currency.Currency Currency { get; }

        public SalesEndTime SalesEndTime { get; }

        public LimitedSale LimitedSale { get; }
    }
}
