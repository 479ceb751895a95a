using System;
using System.Collections.Generic;

namespace Start
{
    /// <summary>
    /// dotnet run --project Start -- [--press PATH]... [--type PATH TEXT]... [--select PATH INDEX]... [--frames N] [--until-page NAME] [--show PATH]...
    /// Does the engine's part (settings, scenes, frames, the player's input) and lets the game run from its title.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            StartOptions options;
            try
            {
                options = StartOptions.Parse(args);
            }
            catch (ArgumentException e)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine("usage: Start [--press PATH]... [--type PATH TEXT]... [--select PATH INDEX]... [--frames N] [--until-page NAME] [--show PATH]...");
                return 2;
            }

            using (var server = GameServerHost.FindOrStart())
            {
                Console.WriteLine("[start] game server stand-in at {0} ({1})", server.BaseUrl,
                    server.StartedHere ? "started in this process" : "found running");
                var result = GameRun.Run(options, server.BaseUrl);
                // The run's end is the application's: it quits as the engine would.
                UnityEngine.Application.Quit();
                Console.WriteLine("[start] {0} frames; pages: {1}", result.Frames,
                    result.Pages.Count == 0 ? "none" : string.Join(" -> ", result.Pages));
                return result.InputsLeft == 0 ? 0 : 1;
            }
        }
    }

    /// <summary>
    /// One step of the player's input: a press on the object at Path, text typed into its field, or
    /// the item at Index of its picker or toggle group selected.
    /// </summary>
    public sealed class InputStep
    {
        public string Path;
        public string Text;
        public int Index = -1;

        public bool IsTyping
        {
            get { return Text != null; }
        }

        public bool IsSelecting
        {
            get { return Index >= 0; }
        }

        public override string ToString()
        {
            if (IsSelecting)
            {
                return "select item " + Index + " of " + Path;
            }
            return IsTyping ? "type \"" + Text + "\" into " + Path : "press " + Path;
        }
    }

    public sealed class StartOptions
    {
        public readonly List<InputStep> Inputs = new List<InputStep>();

        // Frames run after the last input (or from the start, with none).
        public int Frames = 900;

        // Most frames to wait for an input's object to show up.
        public int FramesPerInput = 3000;

        // Stops once this page (its transition's class name) is shown.
        public string UntilPage;

        // The objects whose texts are printed at the run's end (what the page shows there).
        public readonly List<string> Shows = new List<string>();

        public static StartOptions Parse(string[] args)
        {
            var options = new StartOptions();
            for (var i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--press":
                        options.Inputs.Add(new InputStep { Path = Value(args, ++i) });
                        break;
                    case "--type":
                        var path = Value(args, ++i);
                        options.Inputs.Add(new InputStep { Path = path, Text = Value(args, ++i) });
                        break;
                    case "--select":
                        var picker = Value(args, ++i);
                        options.Inputs.Add(new InputStep { Path = picker, Index = Index(Value(args, ++i)) });
                        break;
                    case "--frames":
                        options.Frames = int.Parse(Value(args, ++i));
                        break;
                    case "--until-page":
                        options.UntilPage = Value(args, ++i);
                        break;
                    case "--show":
                        options.Shows.Add(Value(args, ++i));
                        break;
                    default:
                        throw new ArgumentException("unknown argument: " + args[i]);
                }
            }
            return options;
        }

        private static int Index(string value)
        {
            int index;
            if (!int.TryParse(value, out index) || index < 0)
            {
                throw new ArgumentException("--select needs an item index (0 or more): " + value);
            }
            return index;
        }

        private static string Value(string[] args, int index)
        {
            if (index >= args.Length)
            {
                throw new ArgumentException(args[index - 1] + " needs a value");
            }
            return args[index];
        }
    }
}
