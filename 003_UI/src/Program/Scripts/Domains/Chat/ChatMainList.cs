/*
 * Holds the rows of the main chat list and lets more rows be appended.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Chat
{
	public class ChatMainList
	{
		public ChatMainList(List<ChatList> chatList)
		{
			ChatList = chatList;
		}

		public List<ChatList> ChatList { get; private set; }

		public void AddChatList(List<ChatList> chatList)
		{
			// Appends in order to the list given at construction, without copying it, so others
			// holding that list see the additions.
			chatList.ForEach(chat => ChatList.Add(chat));
		}
	}
}
