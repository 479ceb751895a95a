/*
 * Listens for telop messages on the "/telop" Socket.IO namespace. GetInstance creates the
 * repository from the given manager's socket once. Open must then register the handlers before
 * events are handled, and Join and Leave emit events that carry an ID. An incoming message is
 * deserialized from its first binary attachment into a telop model, converted by TelopFactory and
 * logged; the connection lifecycle handlers only write log lines.
 */
using System;
using BestHTTP.SocketIO;
using BestHTTP.SocketIO.Events;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Base;
using UnityEngine;

namespace Program.Scripts.Domains.Telop
{
    public class TelopRepository
    {
        const string NAMESPACE = "telop";

        readonly Socket _socket;
        readonly TelopFactory _factory;

        static TelopRepository _instance;

        public TelopRepository(Socket socket)
        {
            _socket = socket;
            _factory = new TelopFactory();
        }

        /// <summary>
        /// Only the first call's manager is used; later calls return the cached instance and ignore
        /// their argument.
        /// </summary>
        public static TelopRepository GetInstance(SocketManager manager)
        {
            if (_instance != null)
            {
                return _instance;
            }
            _instance = new TelopRepository(manager.GetSocket("/" + NAMESPACE));
            return _instance;
        }

        /// <summary>
        /// Registers the built-in connect, disconnect and error events, the named reconnect events
        /// and the message event. This class receives nothing until this method runs.
        /// </summary>
        public void Open()
        {
            _socket.On(SocketIOEventTypes.Connect, OnConnect);
            _socket.On(SocketIOEventTypes.Disconnect, OnDisconnect);
            _socket.On(SocketIOEventTypes.Error, OnError);

            _socket.On("reconnect", OnReconnect);
            _socket.On("reconnecting", OnReconnecting);
            _socket.On("reconnect_attempt", OnReconnectAttempt);
            _socket.On("reconnect_failed", OnReconnectFailed);

            _socket.On("message", OnMessage);
        }

        public void Join(int id)
        {
            Debug.Log("join!");
            _socket.Emit("join",id);
        }

        public void Leave(int id)
        {
            Debug.Log("leave!");
            _socket.Emit("leave",id);
        }

        public void OnMessage(Socket socket, Packet packet, params object[] args)
        {
            Debug.Log("OnMessage!!!");
            // Expects the protobuf payload in the first attachment and a telop model as the first
            // deserialized response; a packet without attachments makes the index throw.
            var responses = ProtobufConverter.DeserializeResponseData(packet.Attachments[0]);
            var model = (App.Models.Telop)responses[0];
            var telop = _factory.Make(model);
            Debug.Log(telop.Message);
        }

        void OnConnect(Socket socket, Packet packet, params object[] args)
        {
            Debug.Log(socket.Namespace + "Connected");
        }

        void OnDisconnect(Socket socket, Packet packet, params object[] args)
        {
            Debug.Log("Disconnected");
        }

        void OnError(Socket socket, Packet packet, params object[] args)
        {
            // The first argument carries the error, and its code picks the warning: one for
            // exceptions in handlers, one for internal errors, and a server-error warning for
            // everything else.
            var error = args[0] as Error;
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
