/*
 * Outcome of a data link attempt, carrying only whether it succeeded.
 */
namespace Program.Scripts.Domains.DataLink
{
	public class DataLinkResult
	{
		public DataLinkResult(bool isSuccess)
		{
			IsSuccess = isSuccess;
		}
		
		public bool IsSuccess { get; }
	}
}
