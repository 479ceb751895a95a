// Stand-in for the UniClipboard plug-in (namespace UniClipboard): the device clipboard, kept in
// memory here.
namespace UniClipboard
{
    public static class Clipboard
    {
        private static string _text = string.Empty;

        public static string Text
        {
            get { return _text; }
            set { _text = value ?? string.Empty; }
        }
    }
}
