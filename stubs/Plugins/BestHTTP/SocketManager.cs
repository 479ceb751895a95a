// Stand-in for BestHTTP's Socket.IO client (namespace BestHTTP.SocketIO): the connection manager. Open
// connects to the server at Uri over WebSocket (WebSocketTransport; the transport the game asks for, the
// only one here) and speaks Socket.IO 2 over Engine.IO 3: the manager is Open once the server's open
// packet came, each namespace's socket once the server answered its connect, and events (binary ones
// with their attachments) reach the sockets' handlers on the main thread, from the driver's Update.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BestHTTP.SocketIO.Transports;
using SimpleJSON;
using UnityEngine;

namespace BestHTTP.SocketIO
{
    public sealed class SocketManager
    {
        public enum States
        {
            Initial,
            Closed,
            Opening,
            Open,
            Paused,
            Reconnecting,
        }

        private readonly Dictionary<string, Socket> _sockets = new Dictionary<string, Socket>();
        private readonly Queue<KeyValuePair<Socket, Packet>> _pending = new Queue<KeyValuePair<Socket, Packet>>();
        // What the transport received, for the main thread (see WebSocketTransport).
        private readonly Queue<object> _received = new Queue<object>();
        // Packets emitted before the connection is open, sent once it is.
        private readonly List<string> _unsent = new List<string>();
        private WebSocketTransport _transport;
        // A binary event waiting for its attachments.
        private Packet _binaryPacket;
        private int _binaryLeft;

        public SocketManager(Uri uri, SocketOptions options)
        {
            Uri = uri;
            Options = options ?? new SocketOptions();
            State = States.Initial;
            // The root namespace is there from the start; the server connects it with the handshake.
            GetSocket("/");
            if (Options.AutoConnect)
            {
                Open();
            }
        }

        public Uri Uri { get; private set; }
        public SocketOptions Options { get; private set; }
        public States State { get; private set; }

        // The root namespace's socket.
        public Socket Socket
        {
            get { return GetSocket("/"); }
        }

        public Socket GetSocket(string nsp)
        {
            if (string.IsNullOrEmpty(nsp))
            {
                nsp = "/";
            }
            Socket socket;
            if (!_sockets.TryGetValue(nsp, out socket))
            {
                socket = new Socket(nsp, this);
                _sockets.Add(nsp, socket);
                if (nsp != "/" && State == States.Open)
                {
                    Send(socket, "0", null);
                }
            }
            return socket;
        }

        public void Open()
        {
            if (State == States.Open || State == States.Opening)
            {
                return;
            }
            State = States.Opening;
            SocketManagerDriver.Register(this);
            WebSocketTransport transport = null;
            transport = new WebSocketTransport(Uri, message =>
            {
                lock (_received)
                {
                    // What a connection closed before brings in is not for this one.
                    if (_transport == transport)
                    {
                        _received.Enqueue(message);
                    }
                }
            });
            lock (_received)
            {
                _transport = transport;
            }
            transport.Start();
        }

        public void Close()
        {
            foreach (var socket in _sockets.Values)
            {
                socket.SetOpen(false);
            }
            State = States.Closed;
            if (_transport != null)
            {
                _transport.Close();
                lock (_received)
                {
                    _transport = null;
                }
            }
        }

        internal void Post(Socket socket, Packet packet)
        {
            _pending.Enqueue(new KeyValuePair<Socket, Packet>(socket, packet));
        }

        // A Socket.IO packet of the given type ("0" connect, "2" event) on the socket's namespace.
        internal void Send(Socket socket, string type, string json)
        {
            var packet = "4" + type + (socket.Namespace == "/" ? string.Empty : socket.Namespace + ",") + json;
            if (State == States.Open)
            {
                _transport.Send(packet);
            }
            else
            {
                _unsent.Add(packet);
            }
        }

        // Called once a frame: takes what arrived, then hands queued events to their sockets.
        internal void Update()
        {
            while (true)
            {
                object message;
                lock (_received)
                {
                    if (_received.Count == 0)
                    {
                        break;
                    }
                    message = _received.Dequeue();
                }
                Receive(message);
            }
            int count = _pending.Count;
            for (int i = 0; i < count; i++)
            {
                var item = _pending.Dequeue();
                item.Key.Dispatch(item.Value);
            }
        }

        private void Receive(object message)
        {
            if (State == States.Closed)
            {
                return;
            }
            var text = message as string;
            var bytes = message as byte[];
            var error = message as Error;
            if (error != null)
            {
                Post(Socket, new Packet("/", "error", new object[] { error }));
            }
            else if (message == null)
            {
                Close();
            }
            else if (bytes != null)
            {
                // An attachment of the binary event before it (Engine.IO's message type first).
                if (_binaryPacket != null && bytes.Length > 0 && bytes[0] == 4)
                {
                    _binaryPacket.Attachments.Add(bytes.Skip(1).ToArray());
                    if (--_binaryLeft == 0)
                    {
                        Deliver(_binaryPacket);
                        _binaryPacket = null;
                    }
                }
            }
            else if (text.StartsWith("0"))
            {
                // The handshake: open (the server connects the root namespace), then the other
                // namespaces asked for and what was emitted meanwhile.
                State = States.Open;
                foreach (var socket in _sockets.Values.Where(s => s.Namespace != "/"))
                {
                    Send(socket, "0", null);
                }
                foreach (var packet in _unsent)
                {
                    _transport.Send(packet);
                }
                _unsent.Clear();
            }
            else if (text.StartsWith("4") && text.Length > 1)
            {
                ReceivePacket(text.Substring(1));
            }
        }

        // A Socket.IO packet: its type, the count of attachments, the namespace, an ack id, the data.
        private void ReceivePacket(string text)
        {
            var type = text[0] - '0';
            var at = 1;
            var attachments = 0;
            if (type == (int)Events.SocketIOEventTypes.BinaryEvent || type == (int)Events.SocketIOEventTypes.BinaryAck)
            {
                var dash = text.IndexOf('-', at);
                attachments = int.Parse(text.Substring(at, dash - at), CultureInfo.InvariantCulture);
                at = dash + 1;
            }
            var nsp = "/";
            if (at < text.Length && text[at] == '/')
            {
                var comma = text.IndexOf(',', at);
                nsp = comma < 0 ? text.Substring(at) : text.Substring(at, comma - at);
                at = comma < 0 ? text.Length : comma + 1;
            }
            while (at < text.Length && char.IsDigit(text[at]))
            {
                at++;
            }
            Socket socket;
            if (!_sockets.TryGetValue(nsp, out socket))
            {
                return;
            }
            switch ((Events.SocketIOEventTypes)type)
            {
                case Events.SocketIOEventTypes.Connect:
                    socket.SetOpen(true);
                    break;
                case Events.SocketIOEventTypes.Disconnect:
                    socket.SetOpen(false);
                    break;
                case Events.SocketIOEventTypes.Error:
                    Post(socket, new Packet(nsp, "error", new object[] { new Error(SocketIOErrors.Custom, text.Substring(at)) }));
                    break;
                case Events.SocketIOEventTypes.Event:
                case Events.SocketIOEventTypes.BinaryEvent:
                    var data = JSON.Parse(text.Substring(at));
                    var args = data.Children.Skip(1).Select(node => (object)(node.IsString ? node.Value : node.ToString())).ToArray();
                    var packet = new Packet(nsp, data[0].Value, args);
                    if (attachments == 0)
                    {
                        Deliver(packet);
                    }
                    else
                    {
                        _binaryPacket = packet;
                        _binaryLeft = attachments;
                    }
                    break;
            }
        }

        private void Deliver(Packet packet)
        {
            Post(_sockets[packet.Namespace], packet);
        }
    }

    // Moves the managers on each frame of the engine stand-in.
    internal class SocketManagerDriver : MonoBehaviour
    {
        private static readonly List<SocketManager> _managers = new List<SocketManager>();
        private static SocketManagerDriver _instance;

        internal static void Register(SocketManager manager)
        {
            if (!_managers.Contains(manager))
            {
                _managers.Add(manager);
            }
            if (_instance == null)
            {
                var go = new GameObject("[SocketManager]");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<SocketManagerDriver>();
            }
        }

        private void Update()
        {
            foreach (var manager in _managers.ToArray())
            {
                manager.Update();
            }
        }
    }
}
