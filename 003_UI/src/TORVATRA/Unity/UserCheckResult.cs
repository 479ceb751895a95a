/*
 * Holds a user check result: a string code plus user_id, an OAuth token pair and st, all strings.
 */
namespace TORVATRA.Unity
{
#pragma warning disable 0436

	public struct UserCheckResult
	{
		public string code;
		public Result result;

		public struct Result
		{
			public string user_id;
			public string oauth_token;
			public string oauth_token_secret;
			public string st;
		}
	}

#pragma warning restore 0436
}
