using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Game.Tests.Start
{
    // Story and quests into battle as the program runs it: from the home page the quest menu, the
    // main quests' first chapter, its first quest, the party select, and the battle begun on the
    // server, its scene loaded and its first wave begun (the battle itself waits on art, so the walk ends there).
    public class QuestBattleStartTests
    {
        [Fact]
        public void APlayerGoesFromTheHomePageThroughAQuestAndItsPartyIntoBattle()
        {
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardOutput = true,
                WorkingDirectory = AppContext.BaseDirectory,
                Environment = { ["UNITY_STANDIN_DATA"] = Directory.CreateTempSubdirectory().FullName },
            };
            foreach (var arg in new[]
            {
                Path.Combine(AppContext.BaseDirectory, "Start.dll"),
                "--press", "PageRouter/TitleAppView/Canvas",
                "--press", "PopupController/TermsOfService/AgreeToggle",
                "--press", "PopupController/TermsOfService/AgreeButton",
                "--type", "PopupController/NewUserRegistration/NameInputField", "Player",
                "--press", "PopupController/NewUserRegistration/OkButton",
                "--press", "PageRouter/LoginBonusView/NextButton",
                "--press", "PageRouter/LoginBonusView/NextButton",
                "--press", "PageRouter/LoginBonusView/NextButton",
                "--press", "PageRouter/LoginBonusView/NextButton",
                "--press", "PageRouter/MyPageView/QuestButtonData/Button(Clone)",
                "--press", "PopupController/IndexQuest/MainQuestButton",
                "--press", "PageRouter/QuestMainView/SlideListPartsNode/SlideListChapterCardPartsPrefab(Clone)/ContentGameObject/ChapterCardPrefab(Clone)/ChapterCardButton",
                "--press", "PageRouter/QuestMainView/QuestSelectionGroupNode/SlideListPartsNode/SlideListPrefab(Clone)/ContentGameObject/MainQuestBattleCardPrefab(Clone)/Button",
                "--press", "PopupController/SelectPartyView/GoForwardButon",
                "--until-page", "PveNormalTransition",
            })
            {
                start.ArgumentList.Add(arg);
            }
            using (var run = Process.Start(start))
            {
                var output = run.StandardOutput.ReadToEnd();
                run.WaitForExit();

                Assert.True(run.ExitCode == 0, output);
                Assert.Contains("[start] popup: IndexQuestTransition", output);
                Assert.Contains("GET /chapters/1 -> 200", output);
                Assert.Contains("[start] popup: SelectPartyTransition", output);
                Assert.Contains("POST /battles -> 200", output);
                // The battle's page is the first of the InGame scene's own page router.
                Assert.Contains("-> MypageTransition -> QuestMainTransition -> PveNormalTransition", output);
                // The battle page holds its UI parts, so the battle starts its first wave.
                Assert.Contains("WavePrologue::Initialize()", output);
            }
        }
    }
}
