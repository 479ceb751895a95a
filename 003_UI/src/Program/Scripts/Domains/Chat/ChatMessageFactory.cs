/*
 * Builds ChatMessage values from personal and guild protobuf messages. The logged-in user's ID
 * decides whether each message is the player's own or the other party's, and the stamp field
 * decides whether it is text or a stamp.
 */
using App.Models;
using Program.Scripts.Domains.MyData;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Chat
{
	public class ChatMessageFactory
	{
		public static ChatMessage Make(App.Models.ChatPersonalMessage protobuf)
		{
			var chatUserType = protobuf.sender_game_user_id == MyData.MyData.GameUser.ID.Value
				? ChatUserType.PLAYER
				: ChatUserType.OPPONENT;
			// A stamp of 0 means plain text; any other value is treated as a stamp.
			var messageMethodType = protobuf.stamp == 0
				? ChatMessageType.MESSAGE
				: ChatMessageType.STAMP;
			// When the player sent the message, the opponent is the recipient; otherwise it is the
			// sender.
			var opponentGameUserId = protobuf.sender_game_user_id == MyData.MyData.GameUser.ID.Value
				? protobuf.another_game_user_id
				: protobuf.sender_game_user_id;
			
			var opponentUserName = protobuf.sender_game_user_id == MyData.MyData.GameUser.ID.Value
				? protobuf.another_name
				: protobuf.sender_name;
			
			return new ChatMessage(chatUserType, messageMethodType, opponentGameUserId, opponentUserName,string.Empty, protobuf.icon_id.ToString(), protobuf.sender_name,
				protobuf.message,
				protobuf.stamp, protobuf.created_datetime, protobuf.sender_game_user_id);
		}

		public static ChatMessage Make(App.Models.ChatGuildMessage protobuf)
		{
			var chatUserType = protobuf.game_user_id == MyData.MyData.GameUser.ID.Value
				? ChatUserType.PLAYER
				: ChatUserType.OPPONENT;
			var messageMethodType = protobuf.stamp == 0
				? ChatMessageType.MESSAGE
				: ChatMessageType.STAMP;
			
			// Guild messages have no single opponent, so the opponent ID is 0 and the name is
			// empty. The poster's icon goes into the general thumbnail.
			return new ChatMessage(chatUserType, messageMethodType, 0, string.Empty,"0",
				protobuf.user_icon, protobuf.name, protobuf.message, protobuf.stamp, protobuf.created_datetime,
				protobuf.game_user_id);
		}
	}
}
