/*
 * Web view outcomes numbered 1 to 3; 0 names no member.
 */
namespace TORVATRA.Unity
{
	public enum WebViewEventKind
	{
		Succeeded = 1,
		Failed = 2,
		Cancelled = 3,
	}
}
