/*
 * Obsolete set of modes numbered 1 to 4; callers are pointed to SdkPlugin.
 */
using System;

namespace TORVATRA.Unity
{
	[Obsolete("use TORVATRA.Unity.SdkPlugin instead.")]
	public enum DevelopmentMode
	{
		Sandbox = 1,
		Release = 2,
		GuestSandbox = 3,
		GuestRelease = 4,
	}
}
