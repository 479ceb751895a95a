/*
 * Display data for one row of a chat list. It holds the part type, message and room ids, thumbnail
 * and icon ids, user and guild names, text, elapsed-time text and a read flag. The constructor
 * sets all of them once. Icon and thumbnail references are strings, except GuildIconID, an int
 * kept beside the separate string GuildIconResourceID.
 */
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Chat
{
	/// <summary>
	/// Chatのモデル
	/// </summary>
	public class ChatList
	{
		/// <summary>
		/// Positional arguments must follow this parameter order: guildIconResourceID comes right
		/// after guildIcon and before commonGuildIcon, even though it is assigned last.
		/// </summary>
		public ChatList(
			ChatListPartsType type,
			int chatGuildMessageId,
			int chatPersonalMessageId,
			int roomId,
			string battleCharacterThumbnail,
			string generalThumbnail,
			string commonUserIcon,
			string userName,
			int guildIcon,
			string guildIconResourceID,
			string commonGuildIcon,
			string guildName,
			string chatText,
			string chatElapsedTimeText,
			bool isRead
		)
		{
			ChatListPartsType = type;
			ChatGuildMessageID = chatGuildMessageId;
			ChatPersonalMessageID = chatPersonalMessageId;
			RoomID = roomId;
			// Parameters without an ID suffix fill the matching properties that end in ID.
			BattleCharacterThumbnailID = battleCharacterThumbnail;
			GeneralThumbnailID = generalThumbnail;
			CommonUserIconID = commonUserIcon;
			UserName = userName;
			GuildIconID = guildIcon;
			CommonGuildIconID = commonGuildIcon;
			GuildName = guildName;
			ChatText = chatText;
			ChatElapsedTimeText = chatElapsedTimeText;
			GuildIconResourceID = guildIconResourceID;
			IsRead = isRead;
		}

		public ChatListPartsType ChatListPartsType { get; }
		public int ChatGuildMessageID { get; }
		public int ChatPersonalMessageID { get; }
		public int RoomID { get; }
		public string BattleCharacterThumbnailID { get; }
		public string GeneralThumbnailID { get; }
		public string CommonUserIconID { get; }
		public string UserName { get; }
		public int GuildIconID { get; }
		public string CommonGuildIconID { get; }
		public string GuildName { get; }
		public string ChatText { get; }
		public string ChatElapsedTimeText { get; }
		public string GuildIconResourceID { get; }
		public bool IsRead { get; }
	}
}
