namespace Program.Scripts.Utils
{
    /// <summary>
    /// Colours a log text with Unity's rich-text colour tag, e.g. "error".red() is "&lt;color=red&gt;error&lt;/color&gt;".
    /// Callable on a string or as TextColorUtil.cyan(text).
    /// </summary>
    public static class TextColorUtil
    {
        public static string red(this string text)
        {
            return Colored(text, "red");
        }

        public static string yellow(this string text)
        {
            return Colored(text, "yellow");
        }

        public static string cyan(this string text)
        {
            return Colored(text, "cyan");
        }

        public static string magenta(this string text)
        {
            return Colored(text, "magenta");
        }

        public static string lime(this string text)
        {
            return Colored(text, "lime");
        }

        public static string orange(this string text)
        {
            return Colored(text, "orange");
        }

        private static string Colored(string text, string color)
        {
            return "<color=" + color + ">" + text + "</color>";
        }
    }
}
