/*
 * Plain data holder for a title and three URL strings.
 */
namespace TORVATRA.Unity
{
    public class Activity
    {
        public string title;

        public string url;

        public string mobileUrl;

        public string touchUrl;
    }
}
