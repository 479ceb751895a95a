/*
 * Outcome of posting a chat message: a success flag and an error code.
 */
namespace Program.Scripts.Domains.Chat
{
	public class ChatPostResult
	{
		public ChatPostResult(bool isSuccess, int errorCode)
		{
			IsSuccess = isSuccess;
			ErrorCode = errorCode;
		}

		public bool IsSuccess { get; }
		
		public int ErrorCode { get; }
	}
}
