using Xunit;

namespace Game.Tests.Start
{
    // Special and event quests, story episodes and their replay as the program runs them, from the home page.
    public class QuestStoryTests
    {
        private const string SP_QUEST_CARD = "PageRouter/QuestSpQuestView/QuestSelectionGroupNode/SlideListPartsNode/SlideListPrefab(Clone)/ContentGameObject/SpecialQuestCardPrefab(Clone)";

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
