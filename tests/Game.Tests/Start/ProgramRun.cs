using System;
using System.Diagnostics;
using System.IO;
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
        // The terms, the sign-up, and the first login's bonus: today's reward, its stamp, the next reward, then home.
        private static readonly string[] TO_THE_HOME_PAGE =
        {
            "--press", "PageRouter/TitleAppView/Canvas",
            "--press", "PopupController/TermsOfService/AgreeToggle",
            "--press", "PopupController/TermsOfService/AgreeButton",
            "--type", "PopupController/NewUserRegistration/NameInputField", "Player",
            "--press", "PopupController/NewUserRegistration/OkButton",
            "--press", "PageRouter/LoginBonusView/NextButton",
            "--press", "PageRouter/LoginBonusView/NextButton",
            "--press", "PageRouter/LoginBonusView/NextButton",
            "--press", "PageRouter/LoginBonusView/NextButton",
        };

        /// <summary>
        /// What the run printed; it must have ended well, every input delivered.
        /// </summary>
        public static string FromTheHomePage(params string[] input)
        {
            return FromTheHomePageOn(Directory.CreateTempSubdirectory().FullName, input);
        }

        /// <summary>
        /// As above, against the test's own server stand-in (its port in GAME_SERVER_PORT), whose
        /// store the test looks at afterwards.
        /// </summary>
        public static string FromTheHomePage(GameServerHost server, params string[] input)
        {
            return Run(Directory.CreateTempSubdirectory().FullName, server, 0, input);
        }

        /// <summary>
        /// The same, on a device whose data (the preferences the game saves) is kept in the given folder.
        /// </summary>
        public static string FromTheHomePageOn(string deviceFolder, params string[] input)
        {
            return Run(deviceFolder, null, 0, input);
        }

        /// <summary>
        /// What a run of the given arguments alone printed (no walk to the home page: a debug scene's
        /// run), against the given server stand-in or, with none, the one the program finds or starts.
        /// </summary>
        public static string Run(GameServerHost server, params string[] args)
        {
            return Run(Directory.CreateTempSubdirectory().FullName, server, 0, new string[0], args);
        }

        /// <summary>
        /// What a run printed whose last press the game never takes (the code keeps its button off):
        /// the run gives it up and ends badly.
        /// </summary>
        public static string RefusingTheLastPress(params string[] input)
        {
            var output = Run(Directory.CreateTempSubdirectory().FullName, null, 1, input);
            Assert.Contains("[start] gave up on input: press " + input[input.Length - 1], output);
            return output;
        }

        private static string Run(string deviceFolder, GameServerHost server, int exitCode, string[] input)
        {
            return Run(deviceFolder, server, exitCode, TO_THE_HOME_PAGE, input);
        }

        private static string Run(string deviceFolder, GameServerHost server, int exitCode, string[] walk, string[] input)
        {
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardOutput = true,
                WorkingDirectory = AppContext.BaseDirectory,
                Environment = { ["UNITY_STANDIN_DATA"] = deviceFolder },
            };
            if (server != null)
            {
                start.Environment[GameServerHost.PORT_SETTING] = server.Port.ToString();
            }
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Start.dll"));
            foreach (var arg in walk)
            {
                start.ArgumentList.Add(arg);
            }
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
