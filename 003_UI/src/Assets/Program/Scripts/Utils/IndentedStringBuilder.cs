using System;
using System.Text;

namespace Assets.Program.Scripts.Utils
{
    /// <summary>
    /// Text written to Builder goes into the parent one level deeper: on Dispose every line is
    /// appended to the parent with an indent in front.
    /// </summary>
    public class IndentedStringBuilder : IDisposable
    {
        private const string INDENT = "    ";

        private readonly StringBuilder _parent;
        private bool _disposed;

        public IndentedStringBuilder(StringBuilder parent)
        {
            _parent = parent;
            Builder = new StringBuilder();
        }

        public StringBuilder Builder { get; private set; }

        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;

            var lines = Builder.ToString().Replace("\r\n", "\n").Split('\n');
            // A trailing line break gives an empty last piece, which is not a line of its own.
            var count = lines.Length > 0 && lines[lines.Length - 1].Length == 0 ? lines.Length - 1 : lines.Length;
            for (var i = 0; i < count; i++)
            {
                _parent.Append(INDENT).AppendLine(lines[i]);
            }
        }
    }
}
