using System.Collections.Generic;
using System.IO;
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
                var issuer = server.Store.Users.Single(u => u.Name == "Player");
                var id = issuer.Id;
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

                // The wrong password is met by its popup (7), back to the fields; the right one names the account (2).
                ProgramRun.InOrder(output, "[start] popup: DataFederationTransition", "[input] press PopupController/CommonPopup7/Button1",
                    "[start] popup: DataFederationTransition", "[input] press PopupController/CommonPopup2/Button1", "[Page] restart game",
                    "[start] page: MypageTransition");
                // The account on the server is the one that issued the code, its player id kept, now this
                // device's; no sign-up was asked for.
                Assert.Same(issuer, server.Store.Users.Single(u => u.Name == "Player"));
                Assert.Equal(id, issuer.Id);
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

        [Fact]
        public void APlayerChangesTheIconAndThePartner()
        {
            const string PARTNERS = "PopupController/PartnerCharaConfigurationView/SlideList/Prefab(Clone)/ScrollRect/Content";
            using (var server = global::Start.GameServerHost.StartNew())
            {
                ProgramRun.FromTheTitle(new Dictionary<string, string> { ["GAME_SERVER_PORT"] = server.Port.ToString() }, ProgramRun.ToTheHomePage(
                    "--press", "PopupController/Information/CloseButton",
                    // The special icon, from its tab.
                    "--press", "PageRouter/MyPageView/UserInfoPlateNode/UserThumbnailButton",
                    "--press", "PopupController/UserProfileView/UserIconChangeButton",
                    "--press", "PopupController/UserIconChangeView/SpecialListToggle",
                    "--press", "PopupController/UserIconChangeView/SpecialList/Prefab(Clone)/PartsNode/UserIconListView(Clone)/EventTrigger",
                    "--press", "PopupController/UserIconChangeView/DecisionButton",
                    "--press", "PopupController/CommonPopup283/Button1",
                    // The second unit of the list as the partner.
                    "--press", "PopupController/UserProfileView/PartnerChangeButton",
                    "--press", PARTNERS + "/UnitThumbnail(Clone) 1/InputActionEventTrigger",
                    "--press", "PopupController/PartnerCharaConfigurationView/PartnerPreferenceButton",
                    "--press", "PopupController/CommonPopup285/Button1",
                    "--frames", "60"));

                var user = server.Store.Users.Single(u => u.Name == "Player");
                Assert.Equal("icon_003", user.Icon);
                Assert.Contains(user.Units, unit => unit.Id == user.PartnerUnitId);
            }
        }

        [Fact]
        public void APlayerClearsTheCacheAndDownloadsEverything()
        {
            // A device with an asset bundle in its cache, as an earlier download leaves it.
            var device = Directory.CreateTempSubdirectory().FullName;
            var bundle = Path.Combine(device, "cache", "UnityCache", "chara_101");
            Directory.CreateDirectory(bundle);
            File.WriteAllText(Path.Combine(bundle, "0123456789abcdef0123456789abcdef"), "bundle");
            var output = ProgramRun.FromTheHomePageOn(device,
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/OtherButton",
                "--press", "PopupController/IndexOther/GameOptionButton",
                "--press", "PopupController/GameOptionView/CacheClearButton",
                "--press", "PopupController/CommonPopup314/Button2",
                // Cleared, the game starts over from its title.
                "--press", "PopupController/CommonPopup315/Button1",
                "--press", "PageRouter/TitleAppView/Canvas",
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/OtherButton",
                "--press", "PopupController/IndexOther/GameOptionButton",
                "--press", "PopupController/GameOptionView/BulkDownloadButton",
                "--press", "PopupController/CommonPopup312/Button2",
                "--press", "PopupController/CommonPopup313/Button1",
                "--frames", "100");

            ProgramRun.InOrder(output, "[start] popup: GameOptionTransition", "[start] popup: CacheClearTransition", "[Page] restart game",
                "[start] page: TitleAppTransition", "[start] page: MypageTransition", "[start] page: BulkDownloadTransition",
                "[input] press PopupController/CommonPopup313/Button1", "[start] page: MypageTransition");
            // The cache is empty.
            Assert.False(Directory.Exists(bundle));
        }

        [Fact]
        public void APlayerReadsAnAnnouncementAndThePastOnes()
        {
            var output = ProgramRun.FromTheHomePage(
                // The newest line of the announcements shown on arrival, then the list again from the home page's button.
                "--press", "PopupController/Information/NoticeViewNode/TitleListGameObject(Clone)/InformationList/InputActionEventTrigger",
                "--press", "PopupController/InformationDetailView/CloseButton",
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/InformationButtonData/Button(Clone)",
                "--press", "PopupController/Information/PreviousGameObject",
                "--show", "PopupController/PastInformationListView/NoticeViewNode",
                "--press", "PopupController/PastInformationListView/NoticeViewNode/TitleListGameObject(Clone)/InformationList/InputActionEventTrigger",
                "--frames", "60");

            // The detail is the page the server names for the announcement, which is marked as seen.
            ProgramRun.InOrder(output, "GET /announce/2 -> 200", "POST /announce/2/see -> 200", "[WebView] http://127.0.0.1/announce/2",
                "[start] popup: InformationDetailTransition", "GET /announce -> 200", "[start] popup: InformationTransition",
                "GET /announce/list -> 200", "[start] popup: PastInformationSubPageTransition",
                // The past ones are those ended: one, not the two running.
                "[show] PopupController/PastInformationListView/NoticeViewNode: 2025/12/06 | Opening campaign" + System.Environment.NewLine,
                "POST /announce/3/see -> 200", "[start] popup: InformationDetailTransition");
        }

        [Fact]
        public void APlayerOpensAnEquipmentAndAWordOfTheLibrary()
        {
            const string EQUIPMENT = "PopupController/EquipmentLibraryView/SlideList/ScrollRect/Content/EquipmentThumbnail(Clone) 0/EventTrigger";
            var output = ProgramRun.FromTheHomePage(
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/OtherButton",
                "--press", "PopupController/IndexOther/LibraryButton",
                // The equipment library's first entry, one never had, opens nothing; filtered to the equipment
                // had, the first entry opens.
                "--press", "PageRouter/LibraryMainView/EquipmentLibraryButton",
                "--press", EQUIPMENT,
                "--press", "PopupController/EquipmentLibraryView/SortButton",
                "--press", "PopupController/SortFilterEquipmentLibraryView/AcquiredToggle",
                "--press", "PopupController/SortFilterEquipmentLibraryView/ChangeButton",
                "--press", EQUIPMENT,
                "--press", "PopupController/LibraryEquipmentDetailView/CloseButton",
                "--press", "PopupController/EquipmentLibraryView/CloseButton",
                // The glossary's first word of the Latin row.
                "--press", "PageRouter/LibraryMainView/WorldNoteButton",
                "--press", "PopupController/WordLibraryView/SlideListWordLibraryNode/Prefab(Clone)/ScrollRect/Content/AbcToggle/WordButton(Clone)/WordButton",
                "--frames", "60");

            ProgramRun.InOrder(output, "GET /libraries/equipments -> 200", "[start] popup: EquipmentLibraryTransition",
                "[start] popup: SortFilterEquipmentLibraryTransition", "[start] popup: EquipmentLibraryTransition",
                "[start] popup: LibraryEquipmentDetailTransition", "[start] popup: WordLibraryTransition",
                // The word chosen is new, so it is marked as read.
                "PUT /words/1/see -> 200");
            // The words are the server's: they are asked for once the popup is bound, and shown before the press.
            ProgramRun.InOrder(output, "[start] popup: LibraryEquipmentDetailTransition", "GET /words -> 200", "PUT /words/1/see -> 200");
            Assert.Equal(1, output.Split("[start] popup: LibraryEquipmentDetailTransition").Length - 1);
        }
    }
}
