namespace Program.Scripts.Domains.Chat
{
	public class ChatIndexMessageFactory
	{
		public ChatIndexMessageFactory() { }

		/// <summary>
		/// Each nested message is built only when its nested model is present, whatever is_guild says;
		/// a missing nested model leaves that message null.
		/// </summary>
		public ChatIndexMessage Make(App.Models.ChatIndexMessage model)
		{
			return new ChatIndexMessage(
				model.id,
				model.is_guild,
				model.chat_personal_message != null ? ChatPersonalMessageFactory.Make(model.chat_personal_message) : null,
				model.chat_guild_message != null ? ChatGuildMessageFactory.Make(model.chat_guild_message) : null,
				model.guild_id,
				model.is_read
				);
		}
	}
}
