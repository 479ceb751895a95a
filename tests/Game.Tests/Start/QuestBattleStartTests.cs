using Xunit;

namespace Game.Tests.Start
{
    // Story and quests into battle as the program runs it: from the home page the quest menu, the
    // main quests' first chapter, its first quest, the party select, and the battle begun on the
    // server, its scene loaded and its first wave begun (its turns wait on art, so the walk ends there).
    public class QuestBattleStartTests
    {
        [Fact]
        public void APlayerGoesFromTheHomePageThroughAQuestAndItsPartyIntoBattle()
        {
            var output = ProgramRun.FromTheHomePage(
                "--press", "PageRouter/MyPageView/QuestButtonData/Button(Clone)",
                "--press", "PopupController/IndexQuest/MainQuestButton",
                "--press", "PageRouter/QuestMainView/SlideListPartsNode/SlideListChapterCardPartsPrefab(Clone)/ContentGameObject/ChapterCardPrefab(Clone)/ChapterCardButton",
                "--press", "PageRouter/QuestMainView/QuestSelectionGroupNode/SlideListPartsNode/SlideListPrefab(Clone)/ContentGameObject/MainQuestBattleCardPrefab(Clone)/Button",
                "--press", "PopupController/SelectPartyView/GoForwardButon",
                "--until-page", "PveNormalTransition");

            ProgramRun.InOrder(output, "[start] popup: IndexQuestTransition", "GET /chapters/1 -> 200",
                "[start] popup: SelectPartyTransition", "POST /battles -> 200", "WavePrologue::Initialize()");
            // The battle's page is the first of the InGame scene's own page router.
            Assert.Contains("-> MypageTransition -> QuestMainTransition -> PveNormalTransition", output);
        }
    }
}
