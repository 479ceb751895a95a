using App.Models;

namespace Program.Scripts.Domains.Chat
{
	public class ChatPersonalMessageFactory
	{
		/// <summary>
		/// Uses another_game_user_id and another_name, which means the other party, not the sender.
		/// </summary>
		public static ChatPersonalMessage Make(App.Models.ChatPersonalMessage model) =>
			new ChatPersonalMessage(model.id, model.another_game_user_id,model.another_name, model.icon_id, model.message, model.stamp);
	}
}
