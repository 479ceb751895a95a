
/*
 * Copies the fields of the server's guild message model into the domain ChatGuildMessage. Make is
 * static, so callers need no instance.
 */
namespace Program.Scripts.Domains.Chat
{
	/// <summary>
	/// ギルドチャットクラスのファクトリー
	/// </summary>
	public class ChatGuildMessageFactory
	{
		public ChatGuildMessageFactory() { }

		public static ChatGuildMessage Make(App.Models.ChatGuildMessage model)
		{
			return new ChatGuildMessage(
				model.id,
				model.game_user_id,
				model.name,
				model.icon_id,
				model.message,
				model.stamp
				);
		}
	}
}
