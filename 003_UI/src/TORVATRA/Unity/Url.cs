/*
 * Plain JSON data for a URL: its value, and a type string for which Type lists three constants.
 */
using TORVATRA.Unity.Json;

namespace TORVATRA.Unity
{
    public class Url
    {
        public string value;
        public string type;

        public static class Type
        {
            public static readonly string Mobile = "mobile";
            public static readonly string Touch = "touch";
            public static readonly string Canvas = "canvas";
        }
    }
}
