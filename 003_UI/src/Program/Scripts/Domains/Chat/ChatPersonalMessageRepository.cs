/*
 * Receives live personal-chat messages on the Socket.IO namespace "/personal" and republishes them
 * as ChatMessage values through AddChatMessageAsObservable. One instance is kept in a static field
 * and shared, and GetInstance creates it on first use. Open registers the event handlers, and Join
 * and Leave tell the server which room the user enters or leaves. Incoming "message" events are
 * deserialized, converted by ChatMessageFactory and pushed to subscribers; the other handlers only
 * log.
 */
using BestHTTP.SocketIO;
using BestHTTP.SocketIO.Events;
using Program.Scripts.Components;
using Program.Scripts.Components.Communication;
using UniRx;
using UnityEngine;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Chat
{
	public class ChatPersonalMessageRepository
	{
		private const string NAMESPACE = "personal";

		private readonly Socket _socket;

		private static ChatPersonalMessageRepository _instance;

		/// <summary>
		/// Each instance has its own subject, so subscribers to one instance do not receive
		/// messages published by another.
		/// </summary>
		private readonly Subject<ChatMessage> _addChatMessageSubject =
			new Subject<ChatMessage>();

		public ChatPersonalMessageRepository(Socket socket)
		{
			_socket = socket;
		}

		public IObservable<ChatMessage> AddChatMessageAsObservable => _addChatMessageSubject;

		public static ChatPersonalMessageRepository GetInstance(SocketManager manager)
		{
			if (_instance != null)
			{
				return _instance;
			}

			return CreateInstance(manager);
		}

		/// <summary>
		/// Always builds a new instance on the manager's "/personal" socket and stores it, even if
		/// one already exists.
		/// </summary>
		public static ChatPersonalMessageRepository CreateInstance(SocketManager manager)
		{
			_instance = new ChatPersonalMessageRepository(manager.GetSocket("/" + NAMESPACE));
			return _instance;
		}

		/// <summary>
		/// Calls Off first to drop every handler on this socket, so calling Open again does not
		/// register each handler twice.
		/// </summary>
		public void Open()
		{
			//全てのハンドラを消す
			_socket.Off();
			//イベント登録
			_socket.On(SocketIOEventTypes.Connect, OnConnect);
			_socket.On(SocketIOEventTypes.Disconnect, OnDisconnect);
			_socket.On(SocketIOEventTypes.Error, OnError);
			_socket.On("reconnect", OnReconnect);
			_socket.On("reconnecting", OnReconnecting);
			_socket.On("reconnect_attempt", OnReconnectAttempt);
			_socket.On("reconnect_failed", OnReconnectFailed);
			_socket.On("message", OnMessage);
			
		}

		/// <summary>
		/// Sends a join event carrying the room ID, the user's ID, the platform enum name and the
		/// base URL, in that order.
		/// </summary>
		public void Join(int id, int gameUserID, PlatformType platformType,string baseUrl)
		{
			UnityEngine.Debug.Log("Personal join!");
			_socket.Emit("join", id, gameUserID, platformType.ToString(),baseUrl);
		}

		public void Leave(int id, int gameUserID, PlatformType platformType,string baseUrl)
		{
			UnityEngine.Debug.Log("leave!");
			_socket.Emit("leave", id, gameUserID, platformType.ToString(),baseUrl);
		}

		//メッセージを受け取った時のハンドラー
		public void OnMessage(Socket socket, Packet packet, params object[] args)
		{
			UnityEngine.Debug.Log(socket.Namespace + "OnMessage!!!");
			
			var receive = ProtobufConverter.DeserializeResponseData(packet.Attachments[0]);
			var m = (App.Models.ChatPersonalMessage) receive[0];

			var chatMessage = ChatMessageFactory.Make(m);

			_addChatMessageSubject.OnNext(chatMessage);
			
			UnityEngine.Debug.Log(chatMessage.ChatText);
		}

		//ソケットIO
		//以下デフォルト
		private void OnConnect(Socket socket, Packet packet, params object[] args)
		{
			UnityEngine.Debug.Log(socket.Namespace + "Connected");
		}

		private void OnDisconnect(Socket socket, Packet packet, params object[] args)
		{
			UnityEngine.Debug.Log(socket.Namespace + "Disconnected");
		}

		/// <summary>
		/// The first argument carries the Socket.IO error, and its code picks which warning is
		/// logged.
		/// </summary>
		private void OnError(Socket socket, Packet packet, params object[] args)
		{
			var msg = args[0] as Error;
			switch (msg.Code)
			{
				case SocketIOErrors.User:
					UnityEngine.Debug.LogWarning("Exception in an event handler!");
					break;
				case SocketIOErrors.Internal:
					UnityEngine.Debug.LogWarning("Internal error!");
					break;
				default:
					UnityEngine.Debug.LogWarning("server error!");
					break;
			}
		}

		private void OnReconnect(Socket socket, Packet packet, params object[] args)
		{
			UnityEngine.Debug.Log("Reconnected");
		}

		private void OnReconnecting(Socket socket, Packet packet, params object[] args)
		{
			UnityEngine.Debug.Log("Reconnecting");
		}

		private void OnReconnectAttempt(Socket socket, Packet packet, params object[] args)
		{
			UnityEngine.Debug.Log("ReconnectAttempt");
		}

		private void OnReconnectFailed(Socket socket, Packet packet, params object[] args)
		{
			UnityEngine.Debug.Log("ReconnectFailed");
		}
	}
}
