namespace TORVATRA.Unity
{
    /// <summary>
    /// The app's SDK settings as the native side reports them.
    /// </summary>
    public class SdkSettings
    {
        public string appId;
        public string gameName;
        /// <summary>
        /// "sandbox", "release", "guest_sandbox" or "guest_release".
        /// </summary>
        public string developmentMode;
        public string consumerKey;
        public string consumerSecret;
    }
}
