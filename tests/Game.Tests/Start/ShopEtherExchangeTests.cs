using Xunit;

namespace Game.Tests.Start
{
    // The ether exchange as the program runs it: a new player holds 12 small red ethers; the medium
    // one is chosen, two of it made from ten small ones (100 gold each), the exchange confirmed; the
    // list, asked for again from the server's store, shows them.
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
                // The medium ether again, from the list asked for anew.
                "--press", "PopupController/ShopEtherExchangeListView/EtherListNode1/Prefab(Clone)/InputActionEventTrigger",
                "--show", EXCHANGE,
                "--frames", "100");

            // The gold left (200 spent), none to make, two medium ethers held; two small ones left.
            ProgramRun.InOrder(output, "[show] " + EXCHANGE + ": 4800 | 0 | 2 | Red Ether M |", "| Red Ether S | 2 |");
        }

        [Fact]
        public void APlayerWhoChoosesTheEtherAgainCountsOneTradeATap()
        {
            var output = ProgramRun.FromTheHomePage(
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/ShopButton",
                "--press", "PageRouter/ShopMainView/EtherButtonNode/Prefab(Clone)/EtherButton",
                // The medium ether chosen twice; its line of small ones counted up once.
                "--press", "PopupController/ShopEtherExchangeListView/EtherListNode1/Prefab(Clone)/InputActionEventTrigger",
                "--press", "PopupController/ShopEtherExchangeListView/EtherListNode1/Prefab(Clone)/InputActionEventTrigger",
                "--press", EXCHANGE + "/EtherExchangeNode0/Prefab(Clone)/NextButton",
                "--show", EXCHANGE,
                "--frames", "60");

            // One medium ether to make, for five small ones (100 gold): seven small ones left.
            ProgramRun.InOrder(output, "[show] " + EXCHANGE + ": 5000 | 1 | 0 | Red Ether M |", "| Red Ether S | 12 | 7 | 1 |");
        }
    }
}
