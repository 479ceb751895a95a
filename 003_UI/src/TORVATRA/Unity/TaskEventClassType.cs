/*
 * Obsolete task event classes in hex: dialogs 0x101 to 0x107, then Splash and MainMenu jump to
 * 0x110 and 0x111, leaving 0x108 to 0x10F unnamed.
 */
using System;

namespace TORVATRA.Unity
{
	[Obsolete("use TORVATRA.Unity.SdkPlugin instead.")]
	public enum TaskEventClassType
	{
		ProfileDialog = 0x101, /* 0x101 = 257 */
		InviteDialog = 0x102, /* 0x102 = 258 */
		PaymentDialog = 0x103, /* 0x103 = 259 */
		SettingDialog = 0x104, /* 0x104 = 260 */
		SupportDialog = 0x105, /* 0x105 = 261 */
		InquiryDialog = 0x106, /* 0x106 = 262 */
		PointDialog = 0x107, /* 0x107 = 263 */
		Splash = 0x110, /* 0x110 = 272 */
		MainMenu = 0x111, /* 0x111 = 273 */
	}
}
