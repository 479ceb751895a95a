
/*
 * An immutable guild chat message: its id, the sender's game user id, name, icon id, text and
 * stamp. All are set once by the constructor and read through getters. ChatIndexMessage reads them
 * for guild rows.
 */
namespace Program.Scripts.Domains.Chat
{
	/// <summary>
	/// ギルドチャットのクラス
	/// </summary>
	public class ChatGuildMessage
	{
		public ChatGuildMessage(int id,
			int gameUserId,
			string name,
			string iconId,
			string message,
			int stamp)
		{
			_id = id;
			_gameUserId = gameUserId;
			_name = name;
			_iconId = iconId;
			_message = message;
			_stamp = stamp;
		}

		private readonly int _id;
		public int Id
		{
			get
			{
				return _id;
			}
		}

		private readonly int _gameUserId;
		public int GameUserId
		{
			get
			{
				return _gameUserId;
			}
		}

		private readonly string _name;
		public string Name
		{
			get
			{
				return _name;
			}
		}

		private readonly string _iconId;
		public string IconId
		{
			get
			{
				return _iconId;
			}
		}

		private readonly string _message;
		public string Message
		{
			get
			{
				return _message;
			}
		}

		private readonly int _stamp;
		public int Stamp
		{
			get
			{
				return _stamp;
			}
		}
	}
}
