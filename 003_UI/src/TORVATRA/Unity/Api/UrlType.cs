/*
 * URL kinds with lowercase Description texts; Mobile is 0, the default.
 */
using System.ComponentModel;

namespace TORVATRA.Unity.Api
{
	public enum UrlType
	{
		[Description("mobile")]
		Mobile = 0,
		[Description("touch")]
		Touch = 1,
		[Description("canvas")]
		Canvas = 2,
	}
}
