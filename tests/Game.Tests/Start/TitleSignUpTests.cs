using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Game.Tests.Start
{
    // The title job as the program runs it, in a process of its own as the game is: terms of
    // service, sign-up with a name, login, the day's bonus, home page.
    public class TitleSignUpTests
    {
        [Fact]
        public void ANewPlayerSignsUpFromTheTitleAndReachesTheHomePage()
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
                // Today's reward, its stamp, the next reward, then home.
                "--press", "PageRouter/LoginBonusView/NextButton",
                "--press", "PageRouter/LoginBonusView/NextButton",
                "--press", "PageRouter/LoginBonusView/NextButton",
                "--press", "PageRouter/LoginBonusView/NextButton",
                "--until-page", "MypageTransition",
            })
            {
                start.ArgumentList.Add(arg);
            }
            using (var run = Process.Start(start))
            {
                var output = run.StandardOutput.ReadToEnd();
                run.WaitForExit();

                Assert.True(run.ExitCode == 0, output);
                Assert.Contains("POST /users -> 200", output);
                Assert.Contains("-> LoginBonusTransition -> MypageTransition", output);
            }
        }
    }
}
