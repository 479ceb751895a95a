/*
 * Holds a configuration result: a string code and a Result that groups site, title, web view,
 * social API, portal app and Mente settings in nested structs.
 */
namespace TORVATRA.Unity
{
#pragma warning disable 0436

	public struct ConfigGetResult
	{
		public string code;
		public Result result;

		public struct Result
		{
			public string site;
			public Title title;
			public WebView webview;
			public SocialApi social_api;
			public PortalApp portalapp;
			public Mente mente;

			public struct Mente
			{
				/// <summary>
				/// flag is an int while every other field in these nested structs is a string.
				/// </summary>
				public int flag;
				public string message;
			}

			public struct PortalApp
			{
				public string rule; // TORVATRA App 規約
			}

			public struct SocialApi
			{
				public string scheme;
				public string host;
				public string endpoint;
			}

			public struct Title
			{
				public string profile;
				public string setting;
				public string invite;
				public string inquiry;
				public string support;
				public string point;
				/// <summary>
				/// Title has WebView's six fields plus rule.
				/// </summary>
				public string rule; // 規約
			}

			public struct WebView
			{
				public string profile;
				public string setting;
				public string invite;
				public string inquiry;
				public string support;
				public string point;
			}
		}
	}

#pragma warning restore 0436
}
