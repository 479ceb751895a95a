using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Game.Tests.Start
{
    // The presents and missions jobs as the program runs them, from the home page: the present box,
    // receive all, what was received and the new unit; then the missions and one achieved mission's reward.
    public class HomePresentsMissionsTests
    {
        [Fact]
        public void APlayerReceivesThePresentsAndAMissionsRewardFromTheHomePage()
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
                // Home: the announcements close, then the present box.
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/PresentButtonData/Button(Clone)",
                "--press", "PopupController/PresentMainView/AllReceiveButton",
                "--press", "PopupController/ReceiptListView/OkButton",
                // The welcome unit is new: its introduction, one tap.
                "--press", "PopupController/SubPageFirstAvailableCharaView",
                "--press", "PopupController/PresentMainView/CloseButton",
                // The missions: today's login mission is achieved.
                "--press", "PageRouter/MyPageView/MissionButtonData/Button(Clone)",
                "--press", "PopupController/MissionListView/DailyMissionList/SlideList/Prefab(Clone)/MissionListCardViewNode/MissionListCardView(Clone)/RewardReceiveButton",
                "--frames", "300",
            })
            {
                start.ArgumentList.Add(arg);
            }
            using (var run = Process.Start(start))
            {
                var output = run.StandardOutput.ReadToEnd();
                run.WaitForExit();

                Assert.True(run.ExitCode == 0, output);
                Assert.DoesNotContain("gave up on input", output);
                var presents = output.IndexOf("[start] popup: SubPresentMainTransition", StringComparison.Ordinal);
                var received = output.IndexOf("POST /presents/receive -> 200", StringComparison.Ordinal);
                var receipt = output.IndexOf("[start] popup: SubReceiptListTransition", StringComparison.Ordinal);
                var newUnit = output.IndexOf("[start] popup: SubPageFirstAvailableCharaTransition", StringComparison.Ordinal);
                var missions = output.IndexOf("[start] popup: MissionListTransition", StringComparison.Ordinal);
                var reward = output.IndexOf("POST /missions/daily/receive -> 200", StringComparison.Ordinal);
                var rewardReceipt = output.LastIndexOf("[start] popup: SubReceiptListTransition", StringComparison.Ordinal);
                Assert.True(0 <= presents && presents < received && received < receipt && receipt < newUnit && newUnit < missions
                    && missions < reward && reward < rewardReceipt, output);
            }
        }
    }
}
