/*
 * Single access point for chat data fetched over HTTP: room host servers, personal and guild chat
 * logs, sending messages, room lookups, the chat list, unread chats and the opponent in a room.
 * Each method hands the call to a ChatLoader and returns its observable unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Infrastructures.Http.Chat;
using Program.Scripts.Infrastructures.Loaders.Chat;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Domains.Chat
{
	public class ChatRepository : IChatRepository
	{
		private readonly ChatLoader _loader;

		/// <summary>
		/// Built once by the static constructor on the shared ApiClient. The private constructor
		/// keeps Instance as the only instance.
		/// </summary>
		static ChatRepository()
		{
			Instance = new ChatRepository(
				new ChatLoader(new ChatHttp(ApiClient.GetInstance()))
			);
		}

		private ChatRepository(ChatLoader loader)
		{
			_loader = loader;
		}

		public static ChatRepository Instance { get; }

		public IObservable<ChatHostServerInfomation> GetHostServer(int roomID)
		{
			return _loader.GetHostServer(roomID);
		}

		public IObservable<List<ChatMessage>> GetPersonalChatLog(int roomID, int offsetID)
		{
			return _loader.GetPersonalChatLog(roomID, offsetID);
		}

		public IObservable<Unit> PutPersonalChatLog(int roomID, int offsetID)
		{
			return _loader.PutPersonalChatLog(roomID, offsetID);
		}

		/// <summary>
		/// textID is passed through to the loader together with the message and stamp; the reply
		/// arrives as a ChatPostResult.
		/// </summary>
		public IObservable<ChatPostResult> SendPersonalChatMessage(int roomID, string message, int stamp,string textID)
		{
			return _loader.SendPersonalChatMessage(roomID, message, stamp,textID);
		}

		public IObservable<int> GetPersonalRoomID(int friendGameUserID)
		{
			return _loader.GetPersonalRoomID(friendGameUserID);
		}

		public IObservable<List<ChatMessage>> GetGuildChatLog(int offsetID)
		{
			return _loader.GetGuildChatLog(offsetID);
		}

		public IObservable<Unit> PutGuildChatLog(int offsetID)
		{
			return _loader.PutGuildChatLog(offsetID);
		}

		public IObservable<ChatPostResult> SendGuildChatMessage(string message, int stamp,string textID)
		{
			return _loader.SendGuildChatMessage(message, stamp,textID);
		}

		public IObservable<ChatMainList> GetChatMainList()
		{
			return _loader.GetChatMainList();
		}

		public IObservable<ChatMainList> GetUnreadChatList()
		{
			return _loader.GetUnreadChatList();
		}

		public IObservable<Program.Scripts.Domains.GameUser.GameUser> GetOpponentUserDataByRoomID(int roomID)
		{
			return _loader.GetOpponentUserDataByRoomID(roomID);
		}
	}
}
