/*
 * User text states 0 to 3; Pending is the default.
 */
namespace TORVATRA.Unity.Api
{
	public enum UserTextStatus
	{
		Pending = 0,
		Completed = 1,
		Deleted = 2,
		Denied = 3,
	}
}
