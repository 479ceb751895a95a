namespace TORVATRA.Unity
{
    /// <summary>
    /// Where the social API answers (scheme, host, endpoint path) and whether the user is adult.
    /// </summary>
    public class SocialApiInfo
    {
        public string scheme;
        public string host;
        public string endpoint;
        public bool adult;
    }
}
