/*
 * Bundles a consumer key and secret with an AccessToken.
 */
namespace TORVATRA.Unity
{
	public struct OAuthParams
	{
		public string consumerKey;
		public string consumerSecret;
		public AccessToken accessToken;
	}
}
