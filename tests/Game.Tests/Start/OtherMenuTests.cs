using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests.Start
{
    // The other menu's jobs as the program runs them, from the home page (and, for the transfer, from
    // the title of a second device).
    public class OtherMenuTests
    {
        [Fact]
        public void ASecondDeviceTakesTheAccountOverWithTheCodeIssued()
        {
            using (var server = global::Start.GameServerHost.StartNew())
            {
                var port = new Dictionary<string, string> { ["GAME_SERVER_PORT"] = server.Port.ToString() };
                // The first device: the other menu's data transfer, a code issued.
                ProgramRun.FromTheTitle(port, ProgramRun.ToTheHomePage(
                    "--press", "PopupController/Information/CloseButton",
                    "--press", "PageRouter/MyPageView/OtherButton",
                    "--press", "PopupController/IndexOther/DataLinkageButton",
                    "--press", "PopupController/DataLinkageView/CodeIssuanceButton",
                    "--frames", "100"));
                var issuer = server.Store.Users.Single();
                Assert.NotNull(issuer.DataLinkToken);

                // The second device, from the title: a wrong code first, then the one issued.
                var output = ProgramRun.FromTheTitle(port,
                    "--press", "PageRouter/TitleAppView/FederationButtonGameObject",
                    "--press", "PopupController/CommonPopup1/Button2",
                    "--type", "PopupController/DataFederationView/FederationCodeField", issuer.Id.ToString(),
                    "--type", "PopupController/DataFederationView/PasswordField", "wrong",
                    "--press", "PopupController/DataFederationView/FederationButton",
                    "--press", "PopupController/CommonPopup7/Button1",
                    "--type", "PopupController/DataFederationView/PasswordField", issuer.DataLinkToken,
                    "--press", "PopupController/DataFederationView/FederationButton",
                    "--press", "PopupController/CommonPopup2/Button1",
                    "--press", "PopupController/CommonPopup3/Button1",
                    "--press", "PageRouter/TitleAppView/Canvas",
                    "--until-page", "MypageTransition");

                ProgramRun.InOrder(output, "[start] popup: DataFederationTransition", "[start] popup: CommonPopupTransition",
                    "[start] popup: DataFederationTransition", "[start] popup: CommonPopupTransition", "[Page] restart game",
                    "[start] page: MypageTransition");
                // The account on the server is the one that issued the code, now this device's; no sign-up was asked for.
                Assert.Same(issuer, server.Store.Users.Single());
                Assert.Null(issuer.DataLinkToken);
                Assert.DoesNotContain("popup: NewUserRegistrationTransition", output);
            }
        }
    }
}
