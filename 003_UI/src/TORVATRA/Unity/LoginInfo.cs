namespace TORVATRA.Unity
{
    /// <summary>
    /// The signed-in user: the app's user id, the guest token and the OAuth access token.
    /// </summary>
    public class LoginInfo
    {
        public string userId;
        public string exploitId;
        public AccessToken accessToken;
    }
}
