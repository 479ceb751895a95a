namespace Program.Scripts.Domains.Chat
{
	public class ChatIndexMessageFactory
	{
		public ChatIndexMessageFactory() { }

		/// <summary>
		/// Both nested messages are always built, whatever is_guild says, so each nested model has
		/// to be present for the factories.
		/// </summary>
		public ChatIndexMessage Make(App.Models.ChatIndexMessage model)
		{
			return new ChatIndexMessage(
				model.id,
				model.is_guild,
				ChatPersonalMessageFactory.Make(model.chat_personal_message),
				ChatGuildMessageFactory.Make(model.chat_guild_message),
				model.guild_id,
				model.is_read
				);
		}
	}
}
