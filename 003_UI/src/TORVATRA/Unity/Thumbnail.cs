/*
 * Plain JSON data for a thumbnail: an id, its url and four size choices.
 */
using TORVATRA.Unity.Json;

namespace TORVATRA.Unity
{
    public class Thumbnail
    {
        public string id;
        public string url;

        public enum Size
        {
            Small,
            Normal,
            Large,
            Huge
        }
    }
}
