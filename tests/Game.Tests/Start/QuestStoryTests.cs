using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Start;
using Xunit;

namespace Game.Tests.Start
{
    // Special and event quests, story episodes and their replay as the program runs them, from the home page.
    public class QuestStoryTests
    {
        private const string SP_QUEST_CARD = "PageRouter/QuestSpQuestView/QuestSelectionGroupNode/SlideListPartsNode/SlideListPrefab(Clone)/ContentGameObject/SpecialQuestCardPrefab(Clone)";

        private const string MAIN_QUEST_STORY_CARD = "PageRouter/QuestMainView/QuestSelectionGroupNode/SlideListPartsNode/SlideListPrefab(Clone)/ContentGameObject/MainQuestStoryCardPrefab(Clone)/Button";

        // Home: the event's page (its key given on the first visit), its story read, then home again.
        private static readonly string[] EVENT_STORY_READ =
        {
            "--press", "PopupController/Information/CloseButton",
            "--press", "PageRouter/MyPageView/EventButtonNode/Prefab(Clone)/EventButton/Button",
            "--press", "PopupController/CommonPopup2000/Button1",
            "--press", "PageRouter/LimitedQuestMainView/EventQuestButton/Button",
            "--press", "PopupController/CommonPopup2001/Button1",
            "--press", "PageRouter/QuestPageView/QuestListView/SlideListPrefab(Clone)/ContentGameObject/StoryCardViewPrefab(Clone)/Card/Button",
            "--press", "PopupController/CommonPopup2002/Button2",
            "--press", "PageRouter/QuestPageView/CategoryPlateNode/Prefab(Clone)/MypageButton",
        };

        [Fact]
        public void APlayerReadsTheFirstChaptersEpisodeThenTheHomePagesScenarioThenTheEpisodeAgain()
        {
            var output = ProgramRun.FromTheHomePage(
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/QuestButtonData/Button(Clone)",
                "--press", "PopupController/IndexQuest/MainQuestButton",
                "--press", "PageRouter/QuestMainView/SlideListPartsNode/SlideListChapterCardPartsPrefab(Clone)/ContentGameObject/ChapterCardPrefab(Clone)/ChapterCardButton",
                "--press", MAIN_QUEST_STORY_CARD,
                "--press", "PopupController/CommonPopup22/Button2",
                // Home, where the scenario the reading made due plays, and the chapter opened anew, then read once more.
                "--press", "PageRouter/QuestMainView/CategoryPlateNode/Prefab(Clone)/MypageButton",
                "--press", "PageRouter/MyPageView/QuestButtonData/Button(Clone)",
                "--press", "PopupController/IndexQuest/MainQuestButton",
                "--press", "PageRouter/QuestMainView/SlideListPartsNode/SlideListChapterCardPartsPrefab(Clone)/ContentGameObject/ChapterCardPrefab(Clone)/ChapterCardButton",
                "--press", MAIN_QUEST_STORY_CARD,
                "--press", "PopupController/CommonPopup22/Button2",
                "--press", "PageRouter/QuestMainView/CategoryPlateNode/Prefab(Clone)/MypageButton",
                "--frames", "300");

            // The episode's scenario plays to its end, which reports the episode read and reloads the chapter.
            ProgramRun.InOrder(output, "PUT /quest_episodes/myself/1000/progress -> 200", "Start scenario!!",
                "[QuestMainView][EndQuestStroy] Enter", "PUT /quest_episodes/myself/1000/progress -> 200",
                "GET /chapters/1 -> 200", "PUT /mypage_scenario/open -> 200", "[start] page: MypageTransition", "[Utage] scenario Home01_S1",
                "GET /chapters/1 -> 200", "[Utage] scenario Cpt0001_S1", "[QuestMainView][EndQuestStroy] Enter",
                "PUT /mypage_scenario/open -> 200", "[start] page: MypageTransition");
            // The home page's scenario is shown once.
            Assert.Equal(1, output.Split("[Utage] scenario Home01_S1").Length - 1);
            // The server kept it read: the second reading reports nothing.
            Assert.Equal(2, output.Split("PUT /quest_episodes/myself/1000/progress -> ").Length - 1);
        }

        [Fact]
        public void TheEpisodeThatClearsTheFirstChapterAnnouncesTheSecond()
        {
            var master = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "master.json")));
            master["start"]["clearedQuests"] = new JsonArray(1001, 1002, 1003);
            var path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "master.json");
            File.WriteAllText(path, master.ToJsonString());
            using var server = GameServerHost.StartNew(path);
            var output = ProgramRun.FromTheHomePage(server,
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/QuestButtonData/Button(Clone)",
                "--press", "PopupController/IndexQuest/MainQuestButton",
                "--press", "PageRouter/QuestMainView/SlideListPartsNode/SlideListChapterCardPartsPrefab(Clone)/ContentGameObject/ChapterCardPrefab(Clone)/ChapterCardButton",
                "--press", MAIN_QUEST_STORY_CARD,
                "--press", "PopupController/CommonPopup22/Button2",
                // The chapter's last quest read: the second chapter is announced, then the chapters shown.
                "--press", "PopupController/CommonPopup33/Button1",
                "--show", "PageRouter/QuestMainView/SlideListPartsNode");

            Assert.Contains("[show] PageRouter/QuestMainView/SlideListPartsNode: 2 | Ashen Town | 1 | The Gate", output);
        }

        [Fact]
        public void APlayerReadsTheFirstEpisodeAgainFromTheHomePagesStoryButton()
        {
            const string READING = "PageRouter/EpisodeReadingView";
            var output = ProgramRun.FromTheHomePage(EVENT_STORY_READ.Concat(new[]
            {
                "--press", "PageRouter/MyPageView/QuestButtonData/Button(Clone)",
                "--press", "PopupController/IndexQuest/MainQuestButton",
                "--press", "PageRouter/QuestMainView/SlideListPartsNode/SlideListChapterCardPartsPrefab(Clone)/ContentGameObject/ChapterCardPrefab(Clone)/ChapterCardButton",
                "--press", MAIN_QUEST_STORY_CARD,
                "--press", "PopupController/CommonPopup22/Button2",
                "--press", "PageRouter/QuestMainView/CategoryPlateNode/Prefab(Clone)/MypageButton",
                // The story button: the main tab's second card (the first is the tutorial's), its scene.
                "--press", "PageRouter/MyPageView/StoryReadingButtonData/Button(Clone)",
                "--press", READING + "/MainEpisodeToggle",
                "--press", READING + "/SlideMainEpisodeNodeFactory/Prefab(Clone)/EpisodeCardPartsNode/EpisodeCardNode(Clone)[1]/InputActionEventTrigger",
                "--press", READING + "/MainSceneNodeFactory/Prefab(Clone)/SceneCardPartsNode/SceneCardNode(Clone)/InputActionEventTrigger",
                "--press", "PopupController/CommonPopup304/Button2",
                // The other tabs, and the characters sorted by name.
                "--press", READING + "/CharacterEpisodeToggle",
                "--press", READING + "/SortButton",
                "--press", "PopupController/SortEpisodeReadingView/CharacterNameToggle",
                "--press", "PopupController/SortEpisodeReadingView/ChangeButton",
                // The first character's first episode read: its reward, then the next episode opened.
                "--press", READING + "/SlideCharacterEpisodeNodeFactory/Prefab(Clone)/CommonThumbnailPartsNode/CommonUnitThumbnail(Clone)/InputActionEventTrigger",
                "--press", READING + "/CharacterInfomationNodeFactory1/Prefab(Clone)/InputActionEventTrigger",
                "--press", "PopupController/CommonPopup301/Button2",
                "--show", "PopupController/CommonPopup303",
                "--press", "PopupController/CommonPopup303/Button1",
                "--press", "PopupController/CommonPopup308/Button1",
                "--show", READING + "/HavePointHeaderMainCurrencyNodeFactory",
                "--press", READING + "/SideEpisodeToggle",
                // The event's story read again.
                "--press", READING + "/EventEpisodeToggle",
                "--press", READING + "/SlideEventEpisodeNodeFactory/Prefab(Clone)/EpisodeCardPartsNode/EventEpisodeCardNode(Clone)/InputActionEventTrigger",
                "--press", READING + "/EventSceneNodeFactory/Prefab(Clone)/SceneCardPartsNode/LimitedQuestSceneCardNode(Clone)/InputActionEventTrigger",
                "--press", "PopupController/CommonPopup305/Button2",
                "--frames", "200",
            }).ToArray());

            // The episode read is listed by the server and played again in the same player.
            ProgramRun.InOrder(output, "[Utage] scenario Cpt0001_S1", "PUT /quest_episodes/myself/1000/progress -> 200",
                "GET /episode/main/list -> 200", "[start] page: EpisodeReadingTransition", "[Utage] scenario Cpt0001_S1",
                "[start] popup: SortEpisodeReadingTransition", "[start] popup: none",
                // Aster, first by name: her first episode gives its 5 gems (300 before) and opens the second.
                "[Utage] scenario chara_101_S1", "POST /episode/character/1011/read -> 200",
                "[show] PopupController/CommonPopup303: ストーリー報酬としてGemを獲得しました。 | Gem | 5",
                "[show] PageRouter/EpisodeReadingView/HavePointHeaderMainCurrencyNodeFactory: 305",
                // The event's chapter is listed with the episode read (the page names its scenario by the chapter's id).
                "[Utage] scenario event_001_S901");
        }

        [Fact]
        public void APlayerReadsTheEventsStoryThenTakesItsQuestIntoBattle()
        {
            const string CARDS = "PageRouter/QuestPageView/QuestListView/SlideListPrefab(Clone)/ContentGameObject";
            var output = ProgramRun.FromTheHomePage(
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/EventButtonNode/Prefab(Clone)/EventButton/Button",
                "--press", "PopupController/CommonPopup2000/Button1",
                "--press", "PageRouter/LimitedQuestMainView/EventQuestButton/Button",
                // The limited quests the gifted key can open are told of; the player stays.
                "--press", "PopupController/CommonPopup2001/Button1",
                "--press", CARDS + "/StoryCardViewPrefab(Clone)/Card/Button",
                "--press", "PopupController/CommonPopup2002/Button2",
                "--press", CARDS + "/QuestCardViewPrefab(Clone)/Card/Button",
                "--press", "PopupController/SelectPartyView/GoForwardButon",
                "--until-page", "PveNormalTransition");

            ProgramRun.InOrder(output, "[start] page: QuestLimitedQuestTransition", "[start] popup: none",
                // The event's episode played in the adventure player and reported read, the event reloaded.
                "PUT /quest_episodes/myself/9000/progress -> 200", "[Utage] scenario event_001_S1",
                "PUT /quest_episodes/myself/9000/progress -> 200", "POST /event/limited_quest/1/info -> 200",
                // The event's own quest, then its battle begun on the server.
                "GET /support_users/9001 -> 200", "[start] popup: SelectPartyTransition", "POST /battles -> 200");
            Assert.Contains("-> LimitedQuestMainTransition -> QuestLimitedQuestTransition -> PveNormalTransition", output);
            // One press, one party popup.
            Assert.Equal(1, output.Split("[Popup] open SelectPartyTransition").Length - 1);
        }

        [Fact]
        public void APlayerOpensTheLimitedQuestsAndTakesOneIntoBattle()
        {
            using var server = GameServerHost.StartNew();
            var output = ProgramRun.FromTheHomePage(server,
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/EventButtonNode/Prefab(Clone)/EventButton/Button",
                "--press", "PopupController/CommonPopup2000/Button1",
                "--press", "PageRouter/LimitedQuestMainView/LimitedQuestButton/Button",
                "--press", "PopupController/LimitedQuestSubpageView/UnlockButton/Button",
                "--press", "PopupController/LimitedQuestUnlockPopupView/YesButton/Button",
                "--press", "PopupController/LimitedQuestSubpageView/LimitedQuestEasyCard/Prefab(Clone)/Card/Button",
                "--press", "PopupController/SelectPartyView/GoForwardButon",
                "--until-page", "PveNormalTransition");

            ProgramRun.InOrder(output, "[start] popup: SelectPartyTransition", "[start] page: PveNormalTransition");
            // The server lets the battle of the first limited quest (Vault Door) begin once the key has opened them.
            Assert.Single(server.Store.Users.Single(u => u.Name == "Player").Battles.Values, b => b.QuestId == 9101);
            Assert.Equal(1, output.Split("[Popup] open SelectPartyTransition").Length - 1);
        }

        [Fact]
        public void APlayerEarnsEventCoinsFromAnEventMissionAndSpendsThemInTheEventShop()
        {
            const string SHOP_MISSION = "PopupController/LimitedQuestShopMissionView";
            const string LINE = SHOP_MISSION + "/ShopTab/SlideListShopPartsNode/Prefab(Clone)/PartsNode/ShopListView(Clone)/PurchaseButton";
            var output = ProgramRun.FromTheHomePage(EVENT_STORY_READ.Concat(new[]
            {
                // The event's story read (its mission's goal), then the event's page again.
                "--press", "PageRouter/MyPageView/EventButtonNode/Prefab(Clone)/EventButton/Button",
                // The mission's reward (30 event coins), then a line of 20 coins bought, then once more.
                "--press", "PageRouter/LimitedQuestMainView/MissionButtonNode/Prefab(Clone)/Button",
                "--press", SHOP_MISSION + "/MissionTab/MissionList/SlideList/Prefab(Clone)/MissionListCardViewNode/MissionListCardView(Clone)/RewardReceiveButton",
                "--press", "PopupController/ReceiptListView/OkButton",
                "--press", SHOP_MISSION + "/ShopToggle",
                "--press", LINE,
                "--press", "PopupController/PurchaseConfirmationView/PurchaseButton",
                "--press", "PopupController/LotteryTicketGetItemView",
                "--press", LINE,
                "--press", "PopupController/CommonPopup236/Button1",
                "--frames", "100",
            }).ToArray());

            ProgramRun.InOrder(output, "[Utage] scenario event_001_S1", "PUT /quest_episodes/myself/9000/progress -> 200",
                "[start] popup: LimitedQuestShopMissionTransition", "POST /missions/event/limited_quest/1/receive -> 200",
                "[start] popup: LimitedQuestPurchaseConfirmationTransition", "POST /shop/show_cases/9/sales_items/40/buy -> 200",
                "[start] popup: SubPageLotteryTicketGetItemTransition",
                // The 10 coins left are too few for the line: the shortage is told and nothing more is bought.
                "POST /shop/show_cases/9/sales_items/40/check -> 200", "[start] popup: CommonPopupTransition");
            Assert.Equal(1, output.Split("POST /shop/show_cases/9/sales_items/40/buy -> ").Length - 1);
            // The missions' guide character wakes bound.
            Assert.DoesNotContain("NullReferenceException", output);
        }

        [Fact]
        public void APlayerOpensASpecialQuestWithAKeyAndTakesItIntoBattle()
        {
            var output = ProgramRun.FromTheHomePage(
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/QuestButtonData/Button(Clone)",
                "--press", "PopupController/IndexQuest/SpQuestButton",
                "--press", "PopupController/SubTutorialView/CloseButton",
                "--press", "PageRouter/QuestSpQuestView/SlideListPartsNode/SlideListPrefab(Clone)/ContentGameObject/SpecialQuestTypeCardPrefab(Clone)/Button",
                "--press", "PopupController/SubTutorialView/CloseButton",
                // The quest's group is locked: its card takes no tap, its key button opens it.
                "--press", SP_QUEST_CARD + "/Button",
                "--press", SP_QUEST_CARD + "/OpenQuestButton",
                "--press", "PopupController/ChallengeDisableQuestView/YesButton",
                "--press", SP_QUEST_CARD + "/Button",
                "--press", "PopupController/SelectPartyView/GoForwardButon",
                "--until-page", "PveNormalTransition");

            ProgramRun.InOrder(output, "[start] page: QuestSpQuestTransition", "GET /chapters/11001 -> 200",
                "[input] press " + SP_QUEST_CARD + "/Button",
                "[input] press " + SP_QUEST_CARD + "/OpenQuestButton", "[start] popup: NotChallengeQuestTransition",
                // The key is spent on the server, which then lets the battle begin.
                "POST /quest_groups/1/open -> 200", "[start] popup: SelectPartyTransition", "POST /battles -> 200");
            // The locked card's tap asked nothing of the server.
            Assert.Contains("[input] press " + SP_QUEST_CARD + "/Button\n[input] press " + SP_QUEST_CARD + "/OpenQuestButton", output.Replace("\r", ""));
        }
    }
}
