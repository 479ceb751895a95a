/*
 * Handles the guild chat Socket.IO channel through one shared instance bound to the "/guild"
 * socket. Callers get it with GetInstance, or replace it with CreateInstance, then call Open to
 * attach handlers and Join to enter a room. Each incoming "message" packet is decoded from its
 * first binary attachment with ProtobufConverter. It is turned into a ChatMessage by
 * ChatMessageFactory and pushed to subscribers of AddGuildMessageObservable. Connection,
 * reconnection and error events are only logged.
 */
using BestHTTP.SocketIO;
using BestHTTP.SocketIO.Events;
using UnityEngine;
using UniRx;
using ProtoBuf;
using Program.Scripts.Components.Communication;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Chat
{
	public class ChatGuildMessageRepository
	{
		const string NAMESPACE = "guild";

		public ChatGuildMessageRepository(
			Socket socket
			)
		{
			_socket = socket;
		}

		readonly Socket _socket;

		static ChatGuildMessageRepository _instance;

		/// <summary>
		/// Backed by a Subject, so subscribers receive only messages that arrive after they
		/// subscribe.
		/// </summary>
		public IObservable<ChatMessage> AddGuildMessageObservable { get { return _addGuildMessageSubject; } }

		readonly Subject<ChatMessage> _addGuildMessageSubject = new Subject<ChatMessage>();

		public static ChatGuildMessageRepository GetInstance(SocketManager manager)
		{
			if (_instance != null)
			{
				return _instance;
			}
			return CreateInstance(manager);
		}

		/// <summary>
		/// Always builds a new repository and overwrites the shared one. Subscribers of the
		/// previous instance stay on its subject.
		/// </summary>
		public static ChatGuildMessageRepository CreateInstance(SocketManager manager)
		{
			_instance = new ChatGuildMessageRepository(manager.GetSocket("/guild"));
			return _instance;
		}

		public bool IsOpen { get { return _socket.IsOpen; } }

		public void Open()
		{
			// Off removes all handlers registered earlier, so calling Open again does not attach
			// each handler twice.
			_socket.Off();
			_socket.On(SocketIOEventTypes.Connect, OnConnect);
			_socket.On(SocketIOEventTypes.Disconnect, OnDisconnect);
			_socket.On(SocketIOEventTypes.Error, OnError);
			_socket.On("reconnect", OnReconnect);
			_socket.On("reconnecting", OnReconnecting);
			_socket.On("reconnect_attempt", OnReconnectAttempt);
			_socket.On("reconnect_failed", OnReconnectFailed);
			_socket.On("message", OnMessage);
		}

		public void Join(int id, int gameUserId, PlatformType platformType, string baseUrl)
		{
			Debug.Log("Guild join!");
			// Sends the room id, user id, platform enum name and base URL as separate arguments.
			_socket.Emit("join", id, gameUserId, platformType.ToString(), baseUrl);
		}

		public void Leave(int id, int gameUserID, PlatformType platformType, string baseUrl)
		{
			Debug.Log("leave!");
			_socket.Emit("leave", id, gameUserID, platformType.ToString(), baseUrl);
		}

		/// <summary>
		/// Expects at least one attachment, with a guild message model as the first decoded item.
		/// Only that first item is published.
		/// </summary>
		public void OnMessage(Socket socket, Packet packet, params object[] args)
		{
			Debug.Log(socket.Namespace + "OnMessage!!!");
			var data = ProtobufConverter.DeserializeResponseData(packet.Attachments[0]);
			var messageData = (App.Models.ChatGuildMessage)data[0];
			var message = ChatMessageFactory.Make(messageData);
			_addGuildMessageSubject.OnNext(message);
			Debug.Log(message.ChatText);
		}

		void OnConnect(Socket socket, Packet packet, params object[] args)
		{
			Debug.Log(socket.Namespace + "Connected");
		}

		void OnDisconnect(Socket socket, Packet packet, params object[] args)
		{
			Debug.Log(socket.Namespace + "Disconnected");
		}

		/// <summary>
		/// The error comes in args[0]. User means an exception in a handler, Internal an error
		/// inside the library, and any other code is logged as a server error.
		/// </summary>
		void OnError(Socket socket, Packet packet, params object[] args)
		{
			Error error = args[0] as Error;
			switch (error.Code)
			{
				case SocketIOErrors.User:
					Debug.LogWarning("Exception in an event handler!");
					break;
				case SocketIOErrors.Internal:
					Debug.LogWarning("Internal error!");
					break;
				default:
					Debug.LogWarning("server error!");
					break;
			}
		}

		void OnReconnect(Socket socket, Packet packet, params object[] args)
		{
			Debug.Log("Reconnected");
		}
		void OnReconnecting(Socket socket, Packet packet, params object[] args)
		{
			Debug.Log("Reconnecting");
		}
		void OnReconnectAttempt(Socket socket, Packet packet, params object[] args)
		{
			Debug.Log("ReconnectAttempt");
		}
		void OnReconnectFailed(Socket socket, Packet packet, params object[] args)
		{
			Debug.Log("ReconnectFailed");
		}
	}
}
