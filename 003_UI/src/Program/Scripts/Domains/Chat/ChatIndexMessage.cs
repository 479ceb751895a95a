/*
 * One row of the chat index: a guild or a personal message, chosen by IsGuild, plus a guild id and
 * a read flag. The sender, name, icon, text and stamp getters read the guild message when IsGuild
 * is true and the personal message otherwise. The chosen message must not be null, or the getter
 * throws. The factory can leave either message null when its source model is missing.
 */
namespace Program.Scripts.Domains.Chat
{
	/// <summary>
	/// インデックスのメッセージ
	/// </summary>
	public class ChatIndexMessage
	{
		public ChatIndexMessage(
			int id,
			bool isGuild,
			ChatPersonalMessage chatPersonalMessage,
			ChatGuildMessage chatGuildMessage,
			int guildId,
			bool isRead)
		{
			_id = id;
			_isGuild = isGuild;
			_chatPersonalMessage = chatPersonalMessage;
			_chatGuildMessage = chatGuildMessage;
			_guildId = guildId;
			_isRead = isRead;
		}

		private readonly int _id;
		public int Id
		{
			get
			{
				return _id;
			}
		}

		private readonly bool _isGuild;
		public bool IsGuild
		{
			get
			{
				return _isGuild;
			}
		}

		private readonly ChatGuildMessage _chatGuildMessage;
		/// <summary>
		/// Reads the guild message whatever IsGuild says, so it needs a non-null guild message.
		/// </summary>
		public int ChatGuildMessageId
		{
			get
			{
				return _chatGuildMessage.Id;
			}
		}

		private readonly int _guildId;
		public int GuildId
		{
			get
			{
				return _guildId;
			}
		}

		private readonly ChatPersonalMessage _chatPersonalMessage;
		/// <summary>
		/// Reads the personal message whatever IsGuild says, so it needs a non-null personal
		/// message.
		/// </summary>
		public int ChatPersonalMessageId
		{
			get
			{
				return _chatPersonalMessage.Id;
			}
		}

		public int GameUserId
		{
			get { return IsGuild ? _chatGuildMessage.GameUserId : _chatPersonalMessage.GameUserId; }
		}

		public string Name
		{
			get { return IsGuild ? _chatGuildMessage.Name : _chatPersonalMessage.Name; }
		}

		public string IconId
		{
			get { return IsGuild ? _chatGuildMessage.IconId : _chatPersonalMessage.IconId; }
		}

		public string Message
		{
			get { return IsGuild ? _chatGuildMessage.Message : _chatPersonalMessage.Message; }
		}

		public int Stamp
		{
			get { return IsGuild ? _chatGuildMessage.Stamp : _chatPersonalMessage.Stamp; }
		}

		private readonly bool _isRead;
		public bool IsRead
		{
			get
			{
				return _isRead;
			}
		}
	}
}
