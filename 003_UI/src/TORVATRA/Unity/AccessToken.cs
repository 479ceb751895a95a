namespace TORVATRA.Unity
{
    /// <summary>
    /// OAuth access token and its secret, used to sign social API requests.
    /// </summary>
    public struct AccessToken
    {
        public string token;
        public string secret;
    }
}
