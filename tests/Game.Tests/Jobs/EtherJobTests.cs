using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Shop;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using UI.Scripts.UIEnum;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The ether exchange as EtherExchangeConfirmViewModel sends it: a smaller ether's count is the
    /// larger ones made from it, a larger ether's count is the ones broken down; each exchange costs gold.
    /// </summary>
    [Collection(ServerCollection.NAME)]
    public class EtherJobTests
    {
        [Fact]
        public void SmallEthersMakeAMediumOneAndAMediumOneBreaksIntoSmallOnes()
        {
            var before = Ethers();
            var small = before.First(e => e.EtherSizeType == EtherSizeType.Small);
            var medium = before.First(e => e.EtherSizeType == EtherSizeType.Medium && e.ManaType == small.ManaType);
            var gold = Gold();

            // One medium made: five small ones and 100 gold taken.
            ServerSession.Await(EtherComponent.Instance().TransformEther(new ExchangeEther(medium, new List<ShopEtherData> { small }, new List<int> { 1 })));
            var made = Ethers();
            Assert.Equal(small.HaveEther - 5, made.First(e => e.ID == small.ID).HaveEther);
            Assert.Equal(medium.HaveEther + 1, made.First(e => e.ID == medium.ID).HaveEther);
            Assert.Equal(gold - 100, Gold());

            // It broken down again: five small ones back, another 100 gold.
            ServerSession.Await(EtherComponent.Instance().TransformEther(new ExchangeEther(small, new List<ShopEtherData> { medium }, new List<int> { 1 })));
            var broken = Ethers();
            Assert.Equal(small.HaveEther, broken.First(e => e.ID == small.ID).HaveEther);
            Assert.Equal(medium.HaveEther, broken.First(e => e.ID == medium.ID).HaveEther);
            Assert.Equal(gold - 200, Gold());
        }

        private static List<ShopEtherData> Ethers()
        {
            return ServerSession.Await(EtherComponent.Instance().GetList());
        }

        private static int Gold()
        {
            ServerSession.Await(ConsumableCurrencyData.Instance.RefleshGold());
            return ConsumableCurrencyData.Instance.Gold.Value.Value;
        }
    }
}
