/*
 * Holds one key and value string pair; the nested Fields class keeps the two field names as
 * strings.
 */
namespace TORVATRA.Unity
{
    public class AppDataEntry
    {
        public string key;

        public string value;

        // ReSharper disable UnusedMember.Global
        public static class Fields
        {
            public static readonly string Key = "key";

            public static readonly string Value = "value";
        }
    }
}
