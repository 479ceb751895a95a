// Stand-in for the CUDLR remote debug console (namespace CUDLR): the Command attribute that marks a
// console command, and Console.Log, which keeps the console's lines (there is no remote viewer here)
// and echoes them to the engine's log.
using System;
using System.Collections.Generic;

namespace CUDLR
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class CommandAttribute : Attribute
    {
        public CommandAttribute(string command, string help, bool isCollectable = true)
        {
            Command = command;
            Help = help;
            IsCollectable = isCollectable;
        }

        public string Command { get; private set; }
        public string Help { get; private set; }
        public bool IsCollectable { get; private set; }
    }

    public static class Console
    {
        private static readonly List<string> _lines = new List<string>();

        public static IList<string> Lines
        {
            get { return _lines.AsReadOnly(); }
        }

        public static void Log(string message)
        {
            _lines.Add(message);
            UnityEngine.Debug.Log(message);
        }
    }
}
