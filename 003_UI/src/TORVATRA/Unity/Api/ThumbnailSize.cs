/*
 * Thumbnail sizes 1 to 4, each with a lowercase Description text.
 */
using System.ComponentModel;

namespace TORVATRA.Unity.Api
{
	public enum ThumbnailSize
	{
		[Description("small")]
		Small = 1,
		[Description("normal")]
		Normal = 2,
		[Description("large")]
		Large = 3,
		[Description("huge")]
		Huge = 4,
	}
}
