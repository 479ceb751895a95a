// Stand-in for BestHTTP's Socket.IO client (namespace BestHTTP.SocketIO): the connection manager. No
// Socket.IO server runs here, so Open opens no network connection: the manager goes Open on the next
// frame, as after a handshake, its open sockets raise "connect" to their handlers, and what they
// emit is only recorded.
using System;
using System.Collections.Generic;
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

        public SocketManager(Uri uri, SocketOptions options)
        {
            Uri = uri;
            Options = options ?? new SocketOptions();
            State = States.Initial;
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
                if (State == States.Open)
                {
                    socket.SetOpen(true);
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
        }

        public void Close()
        {
            foreach (var socket in _sockets.Values)
            {
                socket.SetOpen(false);
            }
            State = States.Closed;
        }

        internal void Post(Socket socket, Packet packet)
        {
            _pending.Enqueue(new KeyValuePair<Socket, Packet>(socket, packet));
        }

        // Called once a frame: finishes opening, then hands queued events to their sockets.
        internal void Update()
        {
            if (State == States.Opening)
            {
                State = States.Open;
                foreach (var socket in new List<Socket>(_sockets.Values))
                {
                    socket.SetOpen(true);
                }
                return;
            }
            int count = _pending.Count;
            for (int i = 0; i < count; i++)
            {
                var item = _pending.Dequeue();
                item.Key.Dispatch(item.Value);
            }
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
