using Xunit;

namespace Game.Tests.Start
{
    // The ether exchange as the program runs it: a new player holds 12 small red ethers; the medium
    // one is chosen, two of it made from ten small ones (100 gold each), the exchange confirmed, and
    // the list asked for again from the server's store.
    public class ShopEtherExchangeTests
    {
        private const string EXCHANGE = "PopupController/ShopEtherExchangeListView/EtherExchangeView";

        [Fact]
        public void APlayerMakesTwoMediumEthersFromSmallOnes()
        {
            var output = ProgramRun.FromTheHomePage(
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/ShopButton",
                "--press", "PageRouter/ShopMainView/EtherButtonNode/Prefab(Clone)/EtherButton",
                // The medium ether; its line of small ones counted up twice.
                "--press", "PopupController/ShopEtherExchangeListView/EtherListNode1/Prefab(Clone)/InputActionEventTrigger",
                "--press", EXCHANGE + "/EtherExchangeNode0/Prefab(Clone)/NextButton",
                "--press", EXCHANGE + "/EtherExchangeNode0/Prefab(Clone)/NextButton",
                "--press", EXCHANGE + "/ExchangeButton",
                "--press", "PopupController/EtherExchangeConfirmView/ChangeButton",
                "--press", "PopupController/CommonPopup241/Button1",
                "--frames", "300");

            ProgramRun.InOrder(output, "GET /shop/ether/items -> 200", "GET /shop/ether/transfer_rates -> 200",
                "[start] popup: ShopEtherExchangeTransiton", "[start] popup: EtherExchangeConfirmTransition",
                // The server takes the ethers and the gold; the client shows the success and lists the ethers again.
                "POST /shop/ether/transfer -> 200", "GET /shop/ether/items -> 200", "[start] popup: CommonPopupTransition");
            Assert.DoesNotContain("refused 412", output);
        }
    }
}
