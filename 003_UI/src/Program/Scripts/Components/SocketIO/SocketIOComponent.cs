/*
 * Owns the BestHTTP Socket.IO manager used by chat and telop. CreateInstance must run before
 * GetInstance and Manager, which return null until then. Connect opens the manager, waits until it
 * reports Open, registers the root socket handlers and then opens the chat and telop namespaces.
 * Connect and disconnect events are passed on through two subjects. A reconnect reruns the connect
 * sequence and rejoins rooms afterwards.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using UniRx;

using Program.Scripts.Components.Communication;

using BestHTTP.SocketIO;
using BestHTTP.SocketIO.Events;

using Program.Scripts.Components.Chat;
using Program.Scripts.Components.Telop;

using Program.Scripts.Domains.Chat;
using Program.Scripts.Domains.MyData;

namespace Program.Scripts.Components.SocketIO
{
    public class SocketIOComponent
    {
        /// <summary>
        /// Static and shared, replaced by each CreateInstance call. Other components read it
        /// through Manager.
        /// </summary>
        private static SocketManager _manager;
        private static SocketIOComponent _instance;
        /// <summary>
        /// Both subjects fire without completing, so subscribers stay attached across repeated
        /// connects and disconnects.
        /// </summary>
        private readonly Subject<Unit> _chatDisconnectedSubject = new Subject<Unit>();
        private readonly Subject<Unit> _chatConnectedSubject = new Subject<Unit>();
        
        private static ChatHostServerInfomation _information;

        private SocketIOComponent(SocketManager manager)
        {
            _manager = manager;
        }

        public IObservable<Unit> ChatDisconnectedObservable
        {
            get { return this._chatDisconnectedSubject; }
        }

        public IObservable<Unit> ChatConnectedObservable
        {
            get { return this._chatConnectedSubject; }
        }

        public static SocketIOComponent GetInstance()
        {
            return _instance;
        }

        public static SocketIOComponent CreateInstance(ChatHostServerInfomation information)
        {
            var option = new SocketOptions();
            // AutoConnect is off, so nothing connects until Connect calls Open. The WebSocket
            // setting selects that transport directly.
            option.AutoConnect = false;
            option.ConnectWith = BestHTTP.SocketIO.Transports.TransportTypes.WebSocket;
            var format = ConfigProvider.WebSocket.UrlFormat;
            // The configured format receives the domain as {0} and the port as {1}.
            var uri = new Uri(string.Format(format, information.Domain, information.Port));
            _manager = new SocketManager(uri, option);

            _instance = new SocketIOComponent(_manager);
            return _instance;
        }

        public static SocketManager Manager
        {
            get
            {
                return _manager;
            }
        }

        /// <summary>
        /// Emits a "login" event carrying the user ID on whichever socket the caller passes in.
        /// </summary>
        public static void UpdateLoginTime(Socket socket, int gameUserID)
        {
            socket.Emit("login", gameUserID);
        }

        public IEnumerator Connect()
        {
            Debug.Log("Begin Connecting...");
            _manager.Open();
            // Yields once per frame and checks the manager state again each time, until the state
            // is Open.
            while (this.IsSocketManagerOpen() == false)
            {
                yield return null;
            }

            Debug.Log("SocketManager Opened!!!!");
            // Handlers are attached only after the manager is open, and the namespaces are opened
            // after them.
            this.Open();
            this.OpenNameSpaces();
        }

        public void Open()
        {

            var socket = _manager.Socket;

            // Off removes every earlier handler first, so calling Open again does not register
            // duplicates.
            socket.Off();
            socket.On(SocketIOEventTypes.Connect, OnConnect);
            socket.On(SocketIOEventTypes.Disconnect, OnDisconnect);
            socket.On(SocketIOEventTypes.Error, OnError);

            socket.On("reconnect", OnReconnect);
            socket.On("reconnecting", OnReconnecting);
            socket.On("reconnect_attempt", OnReconnectAttempt);
            socket.On("reconnect_failed", OnReconnectFailed);

            socket.On("message", OnMessage);
        }

        private void OnMessage(Socket socket, Packet packet, params object[] args)
        {
            Debug.Log("OnMessage!!!");
            // Only the first attachment is decoded, and its first response is cast to Telop, which
            // throws if it is a different model.
            var responses = ProtobufConverter.DeserializeResponseData(packet.Attachments[0]);

            App.Models.Telop response = (App.Models.Telop)responses[0];
            Debug.Log(response.message);
        }

        private void OnConnect(Socket socket, Packet packet, params object[] args)
        {
            Debug.Log(socket.Namespace + "Connected");
            this._chatConnectedSubject.OnNext(Unit.Default);
        }

        private void OnDisconnect(Socket socket, Packet packet, params object[] args)
        {
            Debug.Log("Disconnected");
            this._chatDisconnectedSubject.OnNext(Unit.Default);
        }

        private void OnError(Socket socket, Packet packet, params object[] args)
        {
            // Only payloads of type Error are handled. Anything else returns without logging.
            var error = args[0] as Error;
            if (error == null)
            {
                return;
            }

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

        private void OnReconnect(Socket socket, Packet packet, params object[] args)
        {
            if (_manager == null)
            {
                Debug.Log("SocketManager is null");
                return;
            }

            _instance.Connect();
            // FromCoroutine emits once the Connect coroutine finishes, so Join runs after the
            // manager is open and the namespaces are reopened.
            Observable.FromCoroutine(_instance.Connect)
                      .Subscribe(
                        _ => 
                        {
                            Join();
                        });

            Debug.Log("Reconnected");
        }

        private void OnReconnecting(Socket socket, Packet packet, params object[] args)
        {
            Debug.Log("Reconnecting");
        }

        private void OnReconnectAttempt(Socket socket, Packet packet, params object[] args)
        {
            Debug.Log("ReconnectAttempt");
        }

        private void OnReconnectFailed(Socket socket, Packet packet, params object[] args)
        {
            Debug.Log("ReconnectFailed");
        }

        private void Join()
        {
            // The index chat is always joined. The guild room is joined only when a guild exists
            // with an ID above zero, and the personal room only when its ID is above zero.
            ChatIndexMessageComponent.Instance
                                     .Join(
                                         MyData.GameUser.ID.Value,
                                         MyData.Token.GetAccessTokenString());

            if (MyData.Guild != null && MyData.Guild.ID > 0)
            {
                ChatGuildMessageComponent.Instance
                                         .Join(
                                             (int)MyData.Guild.ID,
                                             MyData.GameUser.ID.Value);
            }

            var personalRoomID = ChatComponent.Instance.GetPersonalRoomID();
            if (personalRoomID > 0)
            {
                ChatPersonalMessageComponent.Instance.Join(personalRoomID);
            }
        }

        private void OpenNameSpaces()
        {
            // The three chat components are created anew on each call, while the telop component
            // is reused through GetInstance.
            ChatPersonalMessageComponent.CreateInstance().Open();
            ChatGuildMessageComponent.CreateInstance().Open();
            ChatIndexMessageComponent.CreateInstance().Open();
            TelopComponent.GetInstance().Open();
        }

        public bool IsSocketManagerOpen()
        {
            // Compares the manager's state directly, so it needs CreateInstance to have set the
            // manager.
            return _manager.State == SocketManager.States.Open;
        }

        public bool IsSocketManagerClosed()
        {
            return _manager.State == SocketManager.States.Closed;
        }
    }
}
