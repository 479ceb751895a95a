// Stand-in for BestHTTP's Socket.IO client (namespace BestHTTP.SocketIO): one namespace of a
// connection. Handlers are kept by event name; what the game emits is recorded (Emitted) since no
// server is reached here; events reach the handlers through the manager, on a later frame.
using System.Collections.Generic;
using BestHTTP.SocketIO.Events;

namespace BestHTTP.SocketIO
{
    public sealed class Socket
    {
        private readonly Dictionary<string, List<SocketIOCallback>> _handlers = new Dictionary<string, List<SocketIOCallback>>();
        private readonly List<Packet> _emitted = new List<Packet>();

        internal Socket(string nsp, SocketManager manager)
        {
            Namespace = nsp;
            Manager = manager;
        }

        public string Namespace { get; private set; }
        public SocketManager Manager { get; private set; }
        public bool IsOpen { get; private set; }

        public IList<Packet> Emitted
        {
            get { return _emitted.AsReadOnly(); }
        }

        public void On(SocketIOEventTypes type, SocketIOCallback callback)
        {
            On(EventName(type), callback);
        }

        public void On(string eventName, SocketIOCallback callback)
        {
            List<SocketIOCallback> list;
            if (!_handlers.TryGetValue(eventName, out list))
            {
                list = new List<SocketIOCallback>();
                _handlers.Add(eventName, list);
            }
            list.Add(callback);
        }

        public void Off()
        {
            _handlers.Clear();
        }

        public Socket Emit(string eventName, params object[] args)
        {
            _emitted.Add(new Packet(Namespace, eventName, args));
            return this;
        }

        internal void SetOpen(bool open)
        {
            if (IsOpen == open)
            {
                return;
            }
            IsOpen = open;
            Manager.Post(this, new Packet(Namespace, EventName(open ? SocketIOEventTypes.Connect : SocketIOEventTypes.Disconnect), null));
        }

        internal void Dispatch(Packet packet)
        {
            List<SocketIOCallback> list;
            if (!_handlers.TryGetValue(packet.EventName, out list))
            {
                return;
            }
            foreach (var callback in list.ToArray())
            {
                callback(this, packet, packet.Args);
            }
        }

        private static string EventName(SocketIOEventTypes type)
        {
            switch (type)
            {
                case SocketIOEventTypes.Connect: return "connect";
                case SocketIOEventTypes.Disconnect: return "disconnect";
                case SocketIOEventTypes.Error: return "error";
                default: return type.ToString().ToLowerInvariant();
            }
        }
    }
}
