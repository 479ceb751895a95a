// Stand-in for BestHTTP's Socket.IO client (namespaces BestHTTP.SocketIO, .Events, .Transports): the
// options, packets, errors, event types and callback the game's scripts use.
using System;
using System.Collections.Generic;

namespace BestHTTP.SocketIO.Transports
{
    public enum TransportTypes
    {
        Polling,
        WebSocket,
    }
}

namespace BestHTTP.SocketIO
{
    using BestHTTP.SocketIO.Transports;

    public enum SocketIOErrors
    {
        Unknown = 0,
        UnknownTransport,
        UnknownSid,
        BadHandshakeMethod,
        BadRequest,
        Internal,
        User,
        Custom,
    }

    public class SocketOptions
    {
        public SocketOptions()
        {
            AutoConnect = true;
            ConnectWith = TransportTypes.Polling;
        }

        public bool AutoConnect { get; set; }
        /// <summary>
        /// The manager here never reads this and always connects over WebSocket, unlike BestHTTP,
        /// which opens with the transport set here.
        /// </summary>
        public TransportTypes ConnectWith { get; set; }
    }

    public class Error
    {
        public Error(SocketIOErrors code, string message)
        {
            Code = code;
            Message = message;
        }

        public SocketIOErrors Code { get; private set; }
        public string Message { get; private set; }

        public override string ToString()
        {
            return string.Format("Code: {0} Message: \"{1}\"", Code, Message);
        }
    }

    public class Packet
    {
        private readonly List<byte[]> _attachments = new List<byte[]>();

        public Packet(string nsp, string eventName, object[] args)
        {
            Namespace = nsp;
            EventName = eventName;
            Args = args ?? new object[0];
        }

        public string Namespace { get; private set; }
        public string EventName { get; private set; }
        public object[] Args { get; private set; }

        // Binary data that came with the packet.
        public List<byte[]> Attachments
        {
            get { return _attachments; }
        }
    }
}

namespace BestHTTP.SocketIO.Events
{
    public enum SocketIOEventTypes
    {
        Unknown = -1,
        Connect = 0,
        Disconnect = 1,
        Event = 2,
        Ack = 3,
        Error = 4,
        BinaryEvent = 5,
        BinaryAck = 6,
    }

    public delegate void SocketIOCallback(BestHTTP.SocketIO.Socket socket, BestHTTP.SocketIO.Packet packet, params object[] args);
}
