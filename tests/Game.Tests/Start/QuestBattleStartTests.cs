using Xunit;

namespace Game.Tests.Start
{
    // Story and quests into battle as the program runs it: from the home page the quest menu, the
    // main quests' first chapter, its first quest, the party select, and the battle begun on the
    // server, its scene set up with the server's parties (its turns wait on art); then the pause
    // menu's retire, confirmed over the warning that the drops are lost, back on the quest page.
    public class QuestBattleStartTests
    {
        [Fact]
        public void APlayerTakesAQuestIntoBattleAndRetiresBackToTheQuestPage()
        {
            var output = ProgramRun.FromTheHomePage(
                "--press", "PageRouter/MyPageView/QuestButtonData/Button(Clone)",
                "--press", "PopupController/IndexQuest/MainQuestButton",
                "--press", "PageRouter/QuestMainView/SlideListPartsNode/SlideListChapterCardPartsPrefab(Clone)/ContentGameObject/ChapterCardPrefab(Clone)/ChapterCardButton",
                "--press", "PageRouter/QuestMainView/QuestSelectionGroupNode/SlideListPartsNode/SlideListPrefab(Clone)/ContentGameObject/MainQuestBattleCardPrefab(Clone)/Button",
                "--press", "PopupController/SelectPartyView/GoForwardButon",
                "--press", "PageRouter/BattleView/PveUIPrefab(Clone)/PauseButton/Prefab(Clone)/PauseButton",
                "--press", "PopupController/BattlePauseBView/RetireButton",
                "--press", "PopupController/WarningDropLostView/AcceptButton",
                "--frames", "300",
                "--show", "PageRouter/QuestMainView/HavePointHeaderApPartsNode");

            // The first quest's first wave is one Corin at the quest's level 3 (HP 10 % above the
            // party's level 1 Corin, and none of the player's pieces worn), against the new player's
            // three units.
            ProgramRun.InOrder(output, "[start] popup: IndexQuestTransition", "GET /chapters/1 -> 200",
                "[start] popup: SelectPartyTransition", "POST /battles -> 200", "/consume -> 200",
                "[start] battle: party Aster HP 1200/1200, Brina HP 1500/1500, Corin HP 1000/1000; enemies Corin HP 1100/1100\n",
                "InWaveScheduler::Initialize()",
                "[start] popup: BattlePauseBTransition", "[start] popup: WarningDropLostTransition",
                "POST /battles/", "[start] page: QuestMainTransition");
            Assert.Contains("-> MypageTransition -> QuestMainTransition -> PveNormalTransition -> QuestMainTransition", output);
            // The retire gives back none of the quest's 5 AP.
            Assert.Contains("[show] PageRouter/QuestMainView/HavePointHeaderApPartsNode: 45 | 50", output);
        }
    }
}
