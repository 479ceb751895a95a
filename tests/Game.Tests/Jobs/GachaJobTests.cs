/*
 * Checks the gacha against the server through the client singletons. The first test draws a
 * one-shot gacha paid in currency, then checks the reported result, the drop in main currency and
 * one more unit held. The second test picks a currency gacha that costs more than the balance and
 * checks that the draw is refused and nothing is charged. Balances are refreshed before every read
 * because the session and the singletons are shared with the other tests.
 */
using System.Linq;
using Program.Scripts.Components.Gacha;
using Program.Scripts.Domains.Gacha;
using Program.Scripts.Domains.MyData;
using Xunit;

namespace Game.Tests.Jobs
{
    [Collection(ServerCollection.NAME)]
    public class GachaJobTests
    {
        [Fact]
        public void DrawTakesTheCostAndGivesTheUnits()
        {
            var categories = ServerSession.Await(GachaComponent.Instance.GetGachaList());
            // First throws if no category offers a one-shot currency gacha, so the test needs such
            // a gacha in the server's data.
            var gacha = categories.SelectMany(c => c.Gachas).First(g => g.IsCurrencyGacha() && g.IsOneShot());
            var currency = ConsumableCurrencyData.Instance;
            // Both caches are refreshed before the baselines are read, so that values cached by
            // earlier tests don't skew them.
            ServerSession.Await(currency.RefleshMainCurrency());
            ServerSession.Await(HavingData.Instance.RefleshHavingCharacter());
            var before = currency.MainCurrency.Value.TotalAmount;
            var unitsBefore = HavingData.Instance.HavingCharacterList.Value.Count;

            var result = ServerSession.Await(GachaComponent.Instance.BuyGacha(gacha.GachaId.Value));

            Assert.Equal(ReceivedGachaResultType.Success, result.ResultType);
            Assert.Single(result.ListCharacters);
            ServerSession.Await(currency.RefleshMainCurrency());
            ServerSession.Await(HavingData.Instance.RefleshHavingCharacter());
            // For example, 300 held with a cost of 100 must read 200 after the refresh.
            Assert.Equal(before - gacha.GachaCost.CurrencyRequest, currency.MainCurrency.Value.TotalAmount);
            Assert.Equal(unitsBefore + 1, HavingData.Instance.HavingCharacterList.Value.Count);
        }

        [Fact]
        public void DrawBeyondTheCurrencyHeldIsRefusedAsNotEnough()
        {
            var categories = ServerSession.Await(GachaComponent.Instance.GetGachaList());
            ServerSession.Await(ConsumableCurrencyData.Instance.RefleshMainCurrency());
            var held = ConsumableCurrencyData.Instance.MainCurrency.Value.TotalAmount;
            // The gacha is chosen against the balance at this moment, and First throws if none
            // costs more than is held.
            var gacha = categories.SelectMany(c => c.Gachas).First(g => g.IsCurrencyGacha() && g.GachaCost.CurrencyRequest > held);
            // The client's own affordability check must agree before the server is asked.
            Assert.False(gacha.CanBePaidBy(ConsumableCurrencyData.Instance));

            var result = ServerSession.Await(GachaComponent.Instance.BuyGacha(gacha.GachaId.Value));

            Assert.Equal(ReceivedGachaResultType.NotEnoughCurrency, result.ResultType);
            ServerSession.Await(ConsumableCurrencyData.Instance.RefleshMainCurrency());
            Assert.Equal(held, ConsumableCurrencyData.Instance.MainCurrency.Value.TotalAmount);
        }
    }
}
