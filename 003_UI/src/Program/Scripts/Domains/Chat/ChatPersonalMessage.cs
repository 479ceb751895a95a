/*
 * Immutable record of one personal chat message: the message ID, a user ID and name, an icon ID,
 * the text and the stamp. All fields are set once in the constructor and exposed through read-only
 * properties.
 */
namespace Program.Scripts.Domains.Chat
{
	public class ChatPersonalMessage
	{
		private readonly int _id;
		private readonly int _gameUserId;
		private readonly string _name;
		private readonly string _iconId;
		private readonly string _message;
		private readonly int _stamp;

		public ChatPersonalMessage(int id, int gameUserId, string name, string iconId, string message, int stamp)
		{
			_id = id;
			_gameUserId = gameUserId;
			_name = name;
			_iconId = iconId;
			_message = message;
			_stamp = stamp;
		}

		public int Id => _id;
		public int GameUserId => _gameUserId;
		public string Name => _name;
		public string IconId => _iconId;
		public string Message => _message;
		public int Stamp => _stamp;
	}
}
