// Stand-in for the BestHTTP plug-in's helpers (namespace BestHTTP.Extensions): ToInt32 on strings.
using System.Globalization;

namespace BestHTTP.Extensions
{
    public static class Extensions
    {
        // The default when the text is not an integer.
        public static int ToInt32(this string str, int defaultValue = 0)
        {
            int value;
            return int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
    }
}
