// Stand-in for BestHTTP's Socket.IO client (namespace BestHTTP.SocketIO): one namespace of a
// connection. Handlers are kept by event name; what the game emits goes to the server through the
// manager as a Socket.IO event (its arguments as a JSON array); events reach the handlers through the
// manager, on the main thread.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using BestHTTP.SocketIO.Events;

namespace BestHTTP.SocketIO
{
    public sealed class Socket
    {
        private readonly Dictionary<string, List<SocketIOCallback>> _handlers = new Dictionary<string, List<SocketIOCallback>>();

        internal Socket(string nsp, SocketManager manager)
        {
            Namespace = nsp;
            Manager = manager;
        }

        public string Namespace { get; private set; }
        public SocketManager Manager { get; private set; }
        public bool IsOpen { get; private set; }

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
            var json = new StringBuilder("[").Append(Json(eventName));
            foreach (var arg in args ?? new object[0])
            {
                json.Append(',').Append(Json(arg));
            }
            Manager.Send(this, "2", json.Append(']').ToString());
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
                // The args are what the manager put in the packet: a string argument's text, and
                // the raw JSON text of any other argument. BestHTTP instead hands over decoded
                // values such as dictionaries, lists and numbers.
                callback(this, packet, packet.Args);
            }
        }

        // The game emits numbers and strings.
        private static string Json(object value)
        {
            if (value == null)
            {
                return "null";
            }
            if (value is bool)
            {
                return (bool)value ? "true" : "false";
            }
            if (value is IConvertible && !(value is string) && !(value is char))
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            // Any other value, lists and dictionaries included, goes out as a JSON string of its
            // ToString text, while BestHTTP's own encoder writes lists and dictionaries as JSON
            // arrays and objects.
            var text = new StringBuilder("\"");
            foreach (var c in value.ToString())
            {
                if (c == '"' || c == '\\')
                {
                    text.Append('\\');
                }
                if (c < ' ')
                {
                    text.AppendFormat("\\u{0:x4}", (int)c);
                }
                else
                {
                    text.Append(c);
                }
            }
            return text.Append('"').ToString();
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
