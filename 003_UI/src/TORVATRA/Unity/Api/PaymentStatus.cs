/*
 * Payment states numbered 1 to 4; 0 names no member.
 */
namespace TORVATRA.Unity.Api
{
	public enum PaymentStatus
	{
		Published = 1,
		Completed = 2,
		Canceled = 3,
		Expired = 4,
	}
}
