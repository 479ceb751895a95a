/*
 * Obsolete internal page list with WebViewPageKind's values; only Setting differs in spelling.
 */
using System;

namespace TORVATRA.Unity
{
	[Obsolete("use TORVATRA.Unity.SdkPlugin instead.")]
	internal enum WebViewPage
	{
		Profile = 1,
		Support = 2,
		Inquiry = 3,
		Setting = 4,
		Invite = 5,
		Payment = 6,
		Point = 7,
	}
}
