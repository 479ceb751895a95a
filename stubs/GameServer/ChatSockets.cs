// Stand-in for the game's chat server: Socket.IO 2 over Engine.IO 3 on WebSocket, at /socket.io/ on the
// same port as the HTTP side (the host /pubsub/{id}/hosts hands out). A connection's "join"/"leave" on
// the /guild, /personal and /index namespaces put it in or take it out of a room (the guild, the
// personal room or the user its first argument names); a line posted over HTTP is pushed from the store
// to its room's connections as the binary "message" event the client reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using ProtoBuf;
using Program.Scripts.Components.Communication;

namespace GameServer
{
    public class ChatSockets
    {
        private readonly object _gate = new object();
        // The connections in each room, by namespace and room id ("/guild/12").
        private readonly Dictionary<string, HashSet<Connection>> _rooms = new Dictionary<string, HashSet<Connection>>();
        private int _nextSid;

        /// <summary>
        /// Raised on the server's thread after each push (the room, the messages): a test's other
        /// player can answer a line once it has gone out.
        /// </summary>
        public event Action<string, IExtensible[]> Pushed;

        private class Connection
        {
            private readonly object _sendGate = new object();

            public WebSocket Socket;

            public void Send(string text, byte[] binary = null)
            {
                // One send at a time on a WebSocket: the server's thread pushes, the connection's own
                // thread answers.
                lock (_sendGate)
                {
                    Socket.SendAsync(Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text, true, CancellationToken.None).GetAwaiter().GetResult();
                    if (binary != null)
                    {
                        Socket.SendAsync(binary, WebSocketMessageType.Binary, true, CancellationToken.None).GetAwaiter().GetResult();
                    }
                }
            }
        }

        /// <summary>
        /// Takes the WebSocket request and serves the connection on a thread of its own.
        /// </summary>
        public void Accept(HttpListenerContext http)
        {
            var connection = new Connection { Socket = http.AcceptWebSocketAsync(null).GetAwaiter().GetResult().WebSocket };
            Console.WriteLine("GET /socket.io/ -> 101");
            new Thread(() => Serve(connection)) { IsBackground = true, Name = "socket.io connection" }.Start();
        }

        private void Serve(Connection connection)
        {
            try
            {
                // Engine.IO's open packet (no upgrade; the client doesn't ping), and the root namespace connected.
                connection.Send("0{\"sid\":\"" + Interlocked.Increment(ref _nextSid) + "\",\"upgrades\":[],\"pingInterval\":25000,\"pingTimeout\":60000}");
                connection.Send("40");
                while (connection.Socket.State == WebSocketState.Open)
                {
                    var text = Receive(connection.Socket);
                    if (text == null)
                    {
                        break;
                    }
                    if (text.StartsWith("2"))
                    {
                        connection.Send("3" + text.Substring(1));
                    }
                    else if (text.StartsWith("4") && text.Length > 1)
                    {
                        OnPacket(connection, text.Substring(1));
                    }
                }
            }
            catch (Exception ex) when (ex is WebSocketException || ex is IOException || ex is ObjectDisposedException)
            {
            }
            finally
            {
                lock (_gate)
                {
                    foreach (var room in _rooms.Values)
                    {
                        room.Remove(connection);
                    }
                }
                connection.Socket.Dispose();
            }
        }

        private static string Receive(WebSocket socket)
        {
            var buffer = new byte[4096];
            using (var message = new MemoryStream())
            {
                WebSocketReceiveResult result;
                do
                {
                    result = socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).GetAwaiter().GetResult();
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        return null;
                    }
                    message.Write(buffer, 0, result.Count);
                }
                while (!result.EndOfMessage);
                return Encoding.UTF8.GetString(message.ToArray());
            }
        }

        // A Socket.IO packet: "0/nsp," connects a namespace, "2/nsp,[name, args...]" is an event.
        private void OnPacket(Connection connection, string packet)
        {
            var nsp = "/";
            var data = packet.Substring(1);
            if (data.StartsWith("/"))
            {
                var comma = data.IndexOf(',');
                nsp = comma < 0 ? data : data.Substring(0, comma);
                data = comma < 0 ? string.Empty : data.Substring(comma + 1);
            }
            if (packet[0] == '0')
            {
                connection.Send("40" + (nsp == "/" ? string.Empty : nsp + ","));
                return;
            }
            if (packet[0] != '2')
            {
                return;
            }
            using (var json = JsonDocument.Parse(data))
            {
                var args = json.RootElement.EnumerateArray().ToList();
                var name = args[0].GetString();
                if ((name != "join" && name != "leave") || args.Count < 2)
                {
                    return;
                }
                var room = nsp + "/" + args[1];
                lock (_gate)
                {
                    HashSet<Connection> members;
                    if (!_rooms.TryGetValue(room, out members))
                    {
                        members = new HashSet<Connection>();
                        _rooms.Add(room, members);
                    }
                    if (name == "join")
                    {
                        members.Add(connection);
                    }
                    else
                    {
                        members.Remove(connection);
                    }
                }
                Console.WriteLine("SOCKET {0} {1}", name, room);
            }
        }

        /// <summary>
        /// The messages to the room's connections: a binary "message" event, the messages framed as the
        /// HTTP side's bodies are.
        /// </summary>
        public void Push(string nsp, int roomId, params IExtensible[] messages)
        {
            var room = nsp + "/" + roomId;
            List<Connection> members;
            lock (_gate)
            {
                HashSet<Connection> found;
                members = _rooms.TryGetValue(room, out found) ? found.ToList() : new List<Connection>();
            }
            var body = ProtobufConverter.SerializeRequestData(messages);
            // Engine.IO's message type leads a binary frame.
            var binary = new byte[body.Length + 1];
            binary[0] = 4;
            body.CopyTo(binary, 1);
            foreach (var member in members)
            {
                try
                {
                    member.Send("451-" + nsp + ",[\"message\",{\"_placeholder\":true,\"num\":0}]", binary);
                }
                catch (Exception ex) when (ex is WebSocketException || ex is IOException || ex is ObjectDisposedException)
                {
                    // A connection that went away; its task takes it out of the rooms.
                }
            }
            Console.WriteLine("SOCKET message {0} -> {1} connection(s)", room, members.Count);
            Pushed?.Invoke(room, messages);
        }
    }
}
