/*
 * Copies a protobuf post result, using 0 as the error code when the response has no error object.
 */
namespace Program.Scripts.Domains.Chat
{
	public class ChatPostResultFactory
	{
		public static ChatPostResult Make(App.Models.ChatPostResult protobuf)
		{
			var errorCode = protobuf.error != null
				? protobuf.error.code
				: 0;
			return new ChatPostResult(protobuf.isSuccess, (int) errorCode);
		}
	}
}
