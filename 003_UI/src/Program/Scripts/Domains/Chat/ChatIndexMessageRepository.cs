/*
 * Handles the chat index Socket.IO channel through one shared instance bound to the "/index"
 * socket. Open attaches handlers and Join and Leave emit room requests, in the same shape as the
 * guild repository. Each incoming "message" packet is decoded from its first attachment. Every
 * decoded item is cast to a chat index message model, and ChatMainListFactory turns the list into
 * a ChatMainList. That list goes out on ChatMainListObservable, one per packet. Other events are
 * only logged.
 */
using BestHTTP.SocketIO;
using BestHTTP.SocketIO.Events;
using Program.Scripts.Components.Communication;
using UniRx;
using UnityEngine;
using UI.Scripts.UIEnum;
using System.Linq;

namespace Program.Scripts.Domains.Chat
{
	/// <summary>
	/// チャットインデックス画面で使うメッセージのリポジトリー
	/// </summary>
	public class ChatIndexMessageRepository
	{
		const string NAMESPACE = "index";

		public ChatIndexMessageRepository(
			Socket socket
		)
		{
			_socket = socket;
			_factory = new ChatIndexMessageFactory();
		}

		readonly Socket _socket;
		readonly ChatIndexMessageFactory _factory;
		static ChatIndexMessageRepository _instance;

		/// <summary>
		/// A Subject, so subscribers see only lists published after they subscribe.
		/// </summary>
		readonly Subject<ChatMainList> _chatMainListSubject = new Subject<ChatMainList>();
		public IObservable<ChatMainList> ChatMainListObservable { get { return _chatMainListSubject; } }

		/// <summary>
		/// インスタンス
		/// </summary>
		public static ChatIndexMessageRepository GetInstance(SocketManager manager)
		{
			if (_instance != null)
			{
				return _instance;
			}
			return CreateInstance(manager);
		}

		/// <summary>
		/// Always builds a new repository and replaces the shared one; earlier subscribers stay on
		/// the old instance's subject.
		/// </summary>
		public static ChatIndexMessageRepository CreateInstance(SocketManager manager)
		{
			_instance = new ChatIndexMessageRepository(manager.GetSocket("/index"));
			return _instance;
		}

		public void Open()
		{
			// Clears earlier handlers first, so repeated Open calls do not register duplicates.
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

		/// <summary>
		/// Join sends a token in the second slot, where Leave sends a game user id.
		/// </summary>
		public void Join(int id, string token, PlatformType platformType, string baseUrl)
		{
			Debug.Log("Index join!");
			_socket.Emit("join", id, token, platformType.ToString(), baseUrl);
		}

		public void Leave(int id, int gameUserID, PlatformType platformType, string baseUrl)
		{
			Debug.Log("leave!");
			_socket.Emit("leave", id, gameUserID, platformType.ToString(), baseUrl);
		}

		public void OnMessage(Socket socket, Packet packet, params object[] args)
		{
			Debug.Log(socket.Namespace + "OnMessage!!!");
			var data = ProtobufConverter.DeserializeResponseData(packet.Attachments[0]);
			// Cast throws InvalidCastException if any decoded item is not a chat index message
			// model.
			ChatMainList _chatMainList = ChatMainListFactory.Make(data.Cast<App.Models.ChatIndexMessage>().ToList());
			_chatMainListSubject.OnNext(_chatMainList);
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
		/// The error comes in args[0]; codes are logged the same way as in the guild repository.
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

		/// <summary>
		/// Reports the underlying socket's current state.
		/// </summary>
		public bool IsOpen { get { return _socket.IsOpen; } }
	}
}
