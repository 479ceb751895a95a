/*
 * Obsolete event types 0x101 to 0x105, the same numbers as the first five TaskEventClassType
 * members.
 */
using System;

namespace TORVATRA.Unity
{
	[Obsolete("use TORVATRA.Unity.SdkPlugin instead.")]
	public enum TaskEventType
	{
		Open = 0x101, /* 0x101 = 257 */
		Close = 0x102, /* 0x102 = 258 */
		Cancel = 0x103, /* 0x103 = 259 */
		Error = 0x104, /* 0x104 = 260 */
		Destroy = 0x105, /* 0x105 = 261 */
	}
}
