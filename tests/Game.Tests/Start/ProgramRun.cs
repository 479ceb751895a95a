using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Start;
using Xunit;

namespace Game.Tests.Start
{
    /// <summary>
    /// The program itself, run in a process of its own as the game is, on a device of its own (no
    /// credential of another run): a new player from the title to the home page, then the given input.
    /// </summary>
    public static class ProgramRun
    {
        // The terms and the sign-up.
        public static readonly string[] SIGN_UP =
        {
            "--press", "PageRouter/TitleAppView/Canvas",
            "--press", "PopupController/TermsOfService/AgreeToggle",
            "--press", "PopupController/TermsOfService/AgreeButton",
            "--type", "PopupController/NewUserRegistration/NameInputField", "Player",
            "--press", "PopupController/NewUserRegistration/OkButton",
        };

        // The tutorial's input after its battles: the gacha's show skipped, the unit's introduction, back from the result.
        public static readonly string[] THROUGH_THE_TUTORIAL =
        {
            "--press", "PopupController/GachaAnimationDesignatedView/SkipButton",
            "--press", "PopupController/SubPageFirstAvailableCharaView",
            "--press", "PopupController/GachaResultView/PageBackButton",
        };

        // The first login's bonus: today's reward, its stamp, the next reward, then home.
        public static readonly string[] LOGIN_BONUS =
        {
            "--press", "PageRouter/LoginBonusView/NextButton",
            "--press", "PageRouter/LoginBonusView/NextButton",
            "--press", "PageRouter/LoginBonusView/NextButton",
            "--press", "PageRouter/LoginBonusView/NextButton",
        };

        // The sign-up, the tutorial (the movie, the battles and the pages), and the first login's bonus.
        private static readonly string[] TO_THE_HOME_PAGE = SIGN_UP.Concat(THROUGH_THE_TUTORIAL).Concat(LOGIN_BONUS).ToArray();

        /// <summary>
        /// What the run printed; it must have ended well, every input delivered.
        /// </summary>
        public static string FromTheHomePage(params string[] input)
        {
            return FromTheTitle(null, ToTheHomePage(input));
        }

        /// <summary>
        /// As above, against the test's own server stand-in (its port in GAME_SERVER_PORT), whose
        /// store the test looks at afterwards.
        /// </summary>
        public static string FromTheHomePage(GameServerHost server, params string[] input)
        {
            var environment = new Dictionary<string, string> { [GameServerHost.PORT_SETTING] = server.Port.ToString() };
            return FromTheTitle(environment, ToTheHomePage(input));
        }

        /// <summary>
        /// The same, on a device whose data (the preferences the game saves) is kept in the given folder.
        /// </summary>
        public static string FromTheHomePageOn(string deviceFolder, params string[] input)
        {
            return FromTheTitle(new Dictionary<string, string> { ["UNITY_STANDIN_DATA"] = deviceFolder }, ToTheHomePage(input));
        }

        /// <summary>
        /// From the title with only the given input, on the given device against the given server: a
        /// player who comes back runs on from where the last run left them.
        /// </summary>
        public static string FromTheTitleOn(string deviceFolder, GameServerHost server, params string[] input)
        {
            var environment = new Dictionary<string, string>
            {
                ["UNITY_STANDIN_DATA"] = deviceFolder, [GameServerHost.PORT_SETTING] = server.Port.ToString(),
            };
            return FromTheTitle(environment, input);
        }

        /// <summary>
        /// What a run printed whose last press the game never takes (the code keeps its button off):
        /// the run gives it up and ends badly.
        /// </summary>
        public static string RefusingTheLastPress(params string[] input)
        {
            var output = Run(null, 1, ToTheHomePage(input));
            Assert.Contains("[start] gave up on input: press " + input[input.Length - 1], output);
            return output;
        }

        /// <summary>
        /// A new player's way to the home page, then the given input.
        /// </summary>
        public static string[] ToTheHomePage(params string[] input)
        {
            var all = new string[TO_THE_HOME_PAGE.Length + input.Length];
            TO_THE_HOME_PAGE.CopyTo(all, 0);
            input.CopyTo(all, TO_THE_HOME_PAGE.Length);
            return all;
        }

        /// <summary>
        /// The program from its title with the given input and settings (GAME_SERVER_PORT, or
        /// UNITY_STANDIN_DATA for a device run before); unless set, a device of its own.
        /// </summary>
        public static string FromTheTitle(IDictionary<string, string> environment, params string[] input)
        {
            return Run(environment, 0, input);
        }

        private static string Run(IDictionary<string, string> environment, int exitCode, string[] input)
        {
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardOutput = true,
                WorkingDirectory = AppContext.BaseDirectory,
                Environment = { ["UNITY_STANDIN_DATA"] = Directory.CreateTempSubdirectory().FullName },
            };
            foreach (var setting in environment ?? new Dictionary<string, string>())
            {
                start.Environment[setting.Key] = setting.Value;
            }
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Start.dll"));
            foreach (var arg in input)
            {
                start.ArgumentList.Add(arg);
            }
            using (var run = Process.Start(start))
            {
                var output = run.StandardOutput.ReadToEnd();
                run.WaitForExit();
                Assert.True(run.ExitCode == exitCode, output);
                return output;
            }
        }

        /// <summary>
        /// Each line shows up after the one before it.
        /// </summary>
        public static void InOrder(string output, params string[] lines)
        {
            var at = -1;
            foreach (var line in lines)
            {
                var next = output.IndexOf(line, at + 1, StringComparison.Ordinal);
                Assert.True(next > at, line + " not after the line before it in:\n" + output);
                at = next;
            }
        }
    }
}
