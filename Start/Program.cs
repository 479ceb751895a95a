using System;
using System.Collections.Generic;

namespace Start
{
    /// <summary>
    /// dotnet run --project Start -- [--scene NAME] [--press PATH]... [--type PATH TEXT]... [--select PATH INDEX]... [--show PATH]... [--key KEY]... [--call PATH METHOD ARG...]... [--frames N] [--until-page NAME]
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
                Console.Error.WriteLine("usage: Start [--scene NAME] [--press PATH]... [--type PATH TEXT]... [--select PATH INDEX]... [--show PATH]... [--key KEY]... [--call PATH METHOD ARG...]... [--frames N] [--until-page NAME]");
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
    /// the item at Index of its picker or toggle group selected; or, Show, no input: what the object shows is printed.
    /// A Key pressed on the keyboard (no object); or, as the editor's inspector does, the Method of the
    /// object's script called with its Arguments.
    /// </summary>
    public sealed class InputStep
    {
        public string Path;
        public string Text;
        public int Index = -1;
        public bool Show;
        public UnityEngine.KeyCode? Key;
        public string Method;
        public string[] Arguments;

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
            if (Show)
            {
                return "show " + Path;
            }
            if (Key != null)
            {
                return "key " + Key;
            }
            if (Method != null)
            {
                return "call " + Path + " " + Method + "(" + string.Join(", ", Arguments) + ")";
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

        // The scene opened first (Scenes.FIRST_SCENE unless a debug scene is named).
        public string Scene = Scenes.FIRST_SCENE;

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
                    case "--show":
                        options.Inputs.Add(new InputStep { Path = Value(args, ++i), Show = true });
                        break;
                    case "--key":
                        var key = Value(args, ++i);
                        if (!Enum.IsDefined(typeof(UnityEngine.KeyCode), key))
                        {
                            throw new ArgumentException("--key needs a key name (e.g. Space): " + key);
                        }
                        options.Inputs.Add(new InputStep { Key = (UnityEngine.KeyCode)Enum.Parse(typeof(UnityEngine.KeyCode), key) });
                        break;
                    case "--call":
                        var target = Value(args, ++i);
                        var call = new InputStep { Path = target, Method = Value(args, ++i) };
                        // The method's arguments: the values up to the next option.
                        var arguments = new List<string>();
                        while (i + 1 < args.Length && !args[i + 1].StartsWith("--"))
                        {
                            arguments.Add(args[++i]);
                        }
                        call.Arguments = arguments.ToArray();
                        options.Inputs.Add(call);
                        break;
                    case "--scene":
                        options.Scene = Value(args, ++i);
                        break;
                    case "--frames":
                        options.Frames = int.Parse(Value(args, ++i));
                        break;
                    case "--until-page":
                        options.UntilPage = Value(args, ++i);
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
