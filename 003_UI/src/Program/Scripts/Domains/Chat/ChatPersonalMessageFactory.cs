using App.Models;

namespace Program.Scripts.Domains.Chat
{
	public class ChatPersonalMessageFactory
	{
		/// <summary>
		/// Holds the other party: another_game_user_id and another_name when the logged-in user sent
		/// the message, the sender's ID and name when the other party did.
		/// </summary>
		public static ChatPersonalMessage Make(App.Models.ChatPersonalMessage model) =>
			model.sender_game_user_id == MyData.MyData.GameUser.ID.Value
				? new ChatPersonalMessage(model.id, model.another_game_user_id,model.another_name, model.icon_id, model.message, model.stamp)
				: new ChatPersonalMessage(model.id, model.sender_game_user_id,model.sender_name, model.icon_id, model.message, model.stamp);
	}
}
