using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Game.Tests.Start
{
    // The gacha job as the program runs it: from the home page to the gacha page, one single draw
    // through both confirmations, its show skipped, its result shown.
    public class GachaDrawTests
    {
        [Fact]
        public void APlayerDrawsOnceFromTheHomePageAndSeesTheResult()
        {
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardOutput = true,
                WorkingDirectory = AppContext.BaseDirectory,
                // A device of its own: no credential of another run.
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
                // Home: the announcements closed, then the gacha button.
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/GachaButton",
                // The first banner's single draw, its confirmation, what it takes, the show skipped.
                "--press", "PageRouter/GachaMainView/GachaVisualNode/Prefab(Clone)/DrawGachaButton1",
                "--press", "PopupController/GachaConfirmationView/PopupSelectionButtonGacha1PartsNode/Prefab(Clone)",
                "--press", "PopupController/ConsumptionConfirmGachaView/OkButton",
                "--press", "PopupController/GachaAnimationDesignatedView/SkipButton",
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
                Assert.Contains("-> MypageTransition -> GachaMainTransition", output);
                Assert.Contains("GET /gacha/ -> 200", output);
                // The popups in their order, the draw made between the confirmation and the show.
                var confirmation = output.IndexOf("[start] popup: GachaConfirmationTransition", StringComparison.Ordinal);
                var consumption = output.IndexOf("[start] popup: ConsumptionConfirmGachaTransition", StringComparison.Ordinal);
                var draw = output.IndexOf("POST /gacha/draw/11 -> 200", StringComparison.Ordinal);
                var show = output.IndexOf("[start] popup: GachaAnimationDesignatedTransition", StringComparison.Ordinal);
                var result = output.IndexOf("[start] popup: GachaResultTransition", StringComparison.Ordinal);
                Assert.True(0 <= confirmation && confirmation < consumption && consumption < draw && draw < show && show < result, output);
            }
        }
    }
}
