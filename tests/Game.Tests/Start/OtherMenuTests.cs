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

        [Fact]
        public void APlayerReadsTheHelpAndSendsTheContactForms()
        {
            var output = ProgramRun.FromTheHomePage(
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/OtherButton",
                "--press", "PopupController/IndexOther/HelpButton",
                "--press", "PageRouter/HelpMainView/PageBackButtonGameObject",
                // The paid currency's form, sent first without its order number, then with it and April.
                "--press", "PageRouter/MyPageView/OtherButton",
                "--press", "PopupController/IndexOther/InquiryButton",
                "--press", "PageRouter/ContactMainView/TypeSelection",
                "--press", "PopupController/KindSelectView/AboutMainCurrencyButton",
                "--press", "PopupController/BillingCurrencyContactView/SendingButton",
                "--type", "PopupController/BillingCurrencyContactView/OrderNumberInputField", "GPA.1234-5678",
                "--select", "PopupController/BillingCurrencyContactView/MonthScrollRect", "3",
                "--press", "PopupController/BillingCurrencyContactView/SendingButton",
                // A defect on the 5th, no reply wanted; then a question.
                "--press", "PageRouter/MyPageView/OtherButton",
                "--press", "PopupController/IndexOther/InquiryButton",
                "--press", "PageRouter/ContactMainView/TypeSelection",
                "--press", "PopupController/KindSelectView/BugReportButton",
                "--select", "PopupController/DefectReportContactView/ReplyToggleGroup", "1",
                "--select", "PopupController/DefectReportContactView/DayScrollRect", "4",
                "--press", "PopupController/DefectReportContactView/SendingButton",
                "--press", "PageRouter/MyPageView/OtherButton",
                "--press", "PopupController/IndexOther/InquiryButton",
                "--press", "PageRouter/ContactMainView/TypeSelection",
                "--press", "PopupController/KindSelectView/QuestionButton",
                "--select", "PopupController/QuestionContactView/ReplyToggleGroup", "0",
                "--press", "PopupController/QuestionContactView/SendingButton",
                "--frames", "100");

            ProgramRun.InOrder(output, "[start] page: HelpMainTransition", "[start] page: MypageTransition",
                "[start] popup: SubPageBillingCurrencyContactTransition",
                // The empty order number is caught: no mail until one is typed.
                "[input] type \"GPA.1234-5678\"", "[Application.OpenURL] mailto:", "[start] page: MypageTransition",
                "[start] popup: SubPageDefectReportContactTransition", "[Application.OpenURL] mailto:",
                "[start] popup: SubPageQuestionContactTransition", "[Application.OpenURL] mailto:");
            var mails = output.Split('\n').Where(line => line.StartsWith("[Application.OpenURL] mailto:")).ToList();
            Assert.Equal(3, mails.Count);
            // The order number as typed and the month chosen (4月), the defect's day (5日).
            Assert.Contains("GPA.1234-5678", mails[0]);
            Assert.Contains("4%E6%9C%88", mails[0]);
            Assert.Contains("%E6%9C%885%E6%97%A5", mails[1]);
        }
    }
}
