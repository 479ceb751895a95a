/*
 * Holds a smartphone login result: an int error plus Data, whose fields, including sendMailFlg and
 * grade, are all strings.
 */
namespace TORVATRA.Unity
{
#pragma warning disable 0436

	public struct AuthLoginSmartPhoneResult
	{
		public int error;
		public Data data;

		public struct Data
		{
			public string memberId;
			public string uniqueId;
			public string secureId;
			public string autoLoginToken;
			public string sendMailFlg;
			public string loginDevice;
			public string appToken;
			public string url;
			public string grade;
		}
	}

#pragma warning restore 0436
}
