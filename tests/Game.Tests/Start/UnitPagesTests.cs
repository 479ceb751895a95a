using System.Linq;
using Start;
using Xunit;

namespace Game.Tests.Start
{
    // The unit menu's jobs as the program runs them, from the home page, against a server stand-in
    // of the test's own: what the server holds after each is what the player chose.
    public class UnitPagesTests
    {
        private const string PARTY_MEMBER = "PageRouter/CharacterPartyView/QuestParty0/Prefab(Clone)/PartyMemberThumbnailNode";
        private const string SWAP_LIST = "PopupController/PartyCompositionSwapView/SlideListEViewNode/Prefab(Clone)/ScrollRect/Content/UnitStatus(Clone)";

        [Fact]
        public void APlayerSwapsAPartyMemberForAUnitOutsideTheParty()
        {
            using (var server = GameServerHost.StartNew())
            {
                var output = ProgramRun.FromTheHomePage(server,
                    "--press", "PopupController/Information/CloseButton",
                    "--press", "PageRouter/MyPageView/CharaButton",
                    "--press", "PopupController/IndexChara/CharacterPartyButton",
                    "--press", "PopupController/SubTutorialView/CloseButton",
                    "--press", "PageRouter/CharacterPartyView/ArenaPartyButton",
                    "--press", "PageRouter/CharacterPartyView/QuestPartyButton",
                    // The second member's place: first another Aster beside the leading one, refused,
                    // then the top-grade Erwin.
                    "--press", PARTY_MEMBER + "1/Prefab(Clone)/EventTrigger",
                    "--press", SWAP_LIST + " 4/InputActionEventTrigger",
                    "--press", "PopupController/CommonPopup/Button1",
                    "--press", SWAP_LIST + " 1/InputActionEventTrigger",
                    "--frames", "100");

                ProgramRun.InOrder(output, "[start] page: UnitPartyTransition", "[start] popup: UnitChangeTransition",
                    "[start] popup: CommonPopupTransition", "[start] popup: UnitChangeTransition",
                    "[Page] UnitPartyTransition -> UnitPartyTransition");
                var user = server.Store.Users.Single();
                var party = user.Parties[1];
                var erwin = user.Units.Single(u => u.CharacterId == 105 && u.Grade == 7);
                Assert.Equal(erwin.Id, party[1]);
                Assert.Equal(101, user.Units.Single(u => u.Id == party[0]).CharacterId);
            }
        }
    }
}
