/*
 * Exercises the shop through the client. GoodsOf takes the first goods group of a showcase and
 * picks goods priced in a given currency. HeldCount sums the held items matching the goods' item.
 * The tests buy for gold and compare the item count and the gold before and after. They check that
 * sub-currency goods priced above the balance fail both the check and the purchase. They also
 * start a store payment for real-money currency and expect it to fail without crediting anything.
 */
using System.Linq;
using Program.Scripts.Components.Item;
using Program.Scripts.Components.Payment;
using Program.Scripts.Components.Shop;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using Program.Scripts.Exceptions.Payment;
using UI.Scripts.UIEnum;
using UniRx;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The shop as ShopListViewModel and PurchaseConfirmationViewModel use it: the showcase's
    /// goods, the check before buying, then the purchase (or the store payment for real money).
    /// </summary>
    [Collection(ServerCollection.NAME)]
    public class ShopJobTests
    {
        /// <summary>
        /// Showcase IDs that GetList, CheckGoods and BuyGoods take to select a showcase.
        /// </summary>
        private const int ITEM_SHOWCASE = 1;
        private const int CURRENCY_SHOWCASE = 4;
        private const int EQUIPMENT_SHOWCASE = 6;

        [Fact]
        public void BuyingForGoldGivesTheItemAndTakesThePrice()
        {
            var goods = GoodsOf(ITEM_SHOWCASE, CurrencyType.Gold);
            var currency = ConsumableCurrencyData.Instance;
            ServerSession.Await(currency.RefleshGold());
            var gold = currency.Gold.Value.Value;
            // Baseline taken before buying, so the assertion below checks only what this purchase
            // adds.
            var held = HeldCount(goods);
            // The purchase follows a check that allows it, in the same order the confirmation page
            // uses.
            Assert.True(ServerSession.Await(GoodsComponent.GetInstance().CheckGoods(ITEM_SHOWCASE, goods.SalesItemID)).CanBuy);

            var result = ServerSession.Await(GoodsComponent.GetInstance().BuyGoods(ITEM_SHOWCASE, goods.SalesItemID));

            Assert.Equal(ShopBuyResultType.Success, result.Type);
            // For example, 2 held plus goods containing 3 must read 5.
            Assert.Equal(held + goods.GoodsContents.Currentcount, HeldCount(goods));
            ServerSession.Await(currency.RefleshGold());
            // The gold is refreshed after the purchase, then the goods' gold price is compared
            // against the drop.
            Assert.Equal(gold - goods.Currency.Gold.Value, currency.Gold.Value.Value);
        }

        [Fact]
        public void TooLittleCurrencyIsRefusedAtTheCheck()
        {
            var goods = GoodsOf(EQUIPMENT_SHOWCASE, CurrencyType.SubCurrency);
            ServerSession.Await(ConsumableCurrencyData.Instance.RefleshSubCurerncy());
            // The shortage is asserted, not arranged, so the test depends on the sub currency
            // staying below this price in the shared session.
            Assert.True(ConsumableCurrencyData.Instance.SubCurrency.Value.Value < goods.Currency.SubCurrency.Value);

            // A check that can't buy is what makes the list show its shortage popup.
            var check = ServerSession.Await(GoodsComponent.GetInstance().CheckGoods(EQUIPMENT_SHOWCASE, goods.SalesItemID));
            Assert.False(check.CanBuy);
            // Buying despite the failed check must also fail on the server.
            var bought = ServerSession.Await(GoodsComponent.GetInstance().BuyGoods(EQUIPMENT_SHOWCASE, goods.SalesItemID));
            Assert.False(bought.IsSuccess);
        }

        [Fact]
        public void PaidCurrencyThroughTheStoreIsRefusedAsUnpaid()
        {
            var goods = GoodsOf(CURRENCY_SHOWCASE, CurrencyType.RealMoney);
            var currency = ConsumableCurrencyData.Instance;
            ServerSession.Await(currency.RefleshMainCurrency());
            var before = currency.MainCurrency.Value.TotalAmount;
            Assert.True(ServerSession.Await(GoodsComponent.GetInstance().CheckGoods(CURRENCY_SHOWCASE, goods.SalesItemID)).CanBuy);
            // The purchaser is initialized as a coroutine and run to its end before a payment can
            // begin.
            ServerSession.Await(Observable.FromCoroutine(Purchaser.Initialize));

            // AwaitError asserts that the payment stream ends in an error and returns that error.
            var error = ServerSession.AwaitError(PaymentComponentFactory.Make().BeginPayment(goods));

            Assert.IsType<PurchaseFailedException>(error);
            ServerSession.Await(currency.RefleshMainCurrency());
            Assert.Equal(before, currency.MainCurrency.Value.TotalAmount);
            // A failed payment must credit no paid currency at all.
            Assert.Equal(0, currency.MainCurrency.Value.PaidAmount);
        }

        private static Goods GoodsOf(int showCaseId, CurrencyType currency)
        {
            // Only the showcase's first group is searched, taking the first value of the list
            // stream.
            var group = ServerSession.Await(GoodsComponent.GetInstance().GetList(showCaseId).First());
            // First throws if that group has no goods priced in the currency.
            return group.GoodsList.First(g => g.Currency.CurrencyType == currency);
        }

        private static long HeldCount(Goods goods)
        {
            var items = ServerSession.Await(HavingItemComponent.Instance.GetItemList().First());
            // Matching entries are summed as long, so 2 and 3 give 5, and an absent item gives 0.
            return items.Where(i => i.ID == goods.GoodsContents.Item.ID).Sum(i => (long) i.Count);
        }
    }
}
