/*
 * Flick sides, Left 1 and Right 2; 0 names no member.
 */
namespace TORVATRA.Unity
{
	public enum FlickPosition
	{
		Left = 1,
		Right = 2,
	}
}
