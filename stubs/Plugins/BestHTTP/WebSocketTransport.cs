// Stand-in for BestHTTP's WebSocket transport of its Socket.IO client: a plain RFC 6455 client over
// System.Net sockets (net35 has no WebSocket client). It connects to the manager's URI with Engine.IO's
// query (EIO=3, transport=websocket), reads frames on a thread of its own and hands each message (a
// string for a text frame, the bytes of a binary one, null once the connection is gone) to the manager,
// which takes them on the main thread.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BestHTTP.SocketIO.Transports
{
    /// <summary>
    /// Runs a bare RFC 6455 client: Start puts Run on a background thread, which connects, sends
    /// the upgrade request through Handshake and then reads frames, joining fragments into whole
    /// messages for the callback. Send builds masked text frames and writes them under the lock it
    /// shares with Close, so a frame never goes out on a stream that is being closed. Unlike
    /// BestHTTP, the URI's scheme is ignored: the connection is always plain TCP, so a wss address
    /// gets no TLS.
    /// </summary>
    internal sealed class WebSocketTransport
    {
        private readonly Uri _uri;
        private readonly Action<object> _received;
        private readonly object _sendGate = new object();
        private readonly System.Random _random = new System.Random();
        private TcpClient _client;
        private Stream _stream;
        private volatile bool _closing;

        public WebSocketTransport(Uri uri, Action<object> received)
        {
            _uri = uri;
            _received = received;
        }

        public void Start()
        {
            var thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Name = "socket.io";
            thread.Start();
        }

        public void Send(string text)
        {
            var payload = Encoding.UTF8.GetBytes(text);
            var frame = new MemoryStream();
            // A final text frame, masked as a client's frames must be.
            frame.WriteByte(0x81);
            if (payload.Length < 126)
            {
                frame.WriteByte((byte)(0x80 | payload.Length));
            }
            else
            {
                // The length in 2 bytes, or in 8 past 65535.
                var size = payload.Length < 65536 ? 2 : 8;
                frame.WriteByte((byte)(0x80 | (size == 2 ? 126 : 127)));
                for (var i = size - 1; i >= 0; i--)
                {
                    frame.WriteByte(i < 4 ? (byte)(payload.Length >> (8 * i)) : (byte)0);
                }
            }
            var mask = new byte[4];
            _random.NextBytes(mask);
            frame.Write(mask, 0, 4);
            for (var i = 0; i < payload.Length; i++)
            {
                frame.WriteByte((byte)(payload[i] ^ mask[i % 4]));
            }
            lock (_sendGate)
            {
                if (_stream == null)
                {
                    return;
                }
                var bytes = frame.ToArray();
                _stream.Write(bytes, 0, bytes.Length);
            }
        }

        public void Close()
        {
            _closing = true;
            lock (_sendGate)
            {
                if (_client != null)
                {
                    _client.Close();
                }
            }
        }

        private void Run()
        {
            try
            {
                var client = new TcpClient();
                client.Connect(_uri.Host, _uri.Port);
                var stream = client.GetStream();
                Handshake(stream);
                lock (_sendGate)
                {
                    _client = client;
                    _stream = stream;
                }
                if (_closing)
                {
                    client.Close();
                    return;
                }
                var message = new MemoryStream();
                var text = false;
                while (true)
                {
                    var head = ReadExactly(stream, 2);
                    var opcode = head[0] & 0x0F;
                    long length = head[1] & 0x7F;
                    if (length == 126)
                    {
                        var b = ReadExactly(stream, 2);
                        length = (b[0] << 8) | b[1];
                    }
                    else if (length == 127)
                    {
                        var b = ReadExactly(stream, 8);
                        length = 0;
                        for (var i = 0; i < 8; i++)
                        {
                            length = (length << 8) | b[i];
                        }
                    }
                    var payload = ReadExactly(stream, (int)length);
                    // A close frame only ends reading here; no close frame is sent back, although
                    // RFC 6455 asks an endpoint to answer one.
                    if (opcode == 8)
                    {
                        break;
                    }
                    // A ping (opcode 9) gets no pong in this stub, unlike BestHTTP's WebSocket,
                    // which answers pings as RFC 6455 requires.
                    if (opcode == 1 || opcode == 2)
                    {
                        text = opcode == 1;
                        message.SetLength(0);
                    }
                    else if (opcode != 0)
                    {
                        // Pings and pongs of the WebSocket layer carry nothing for Socket.IO.
                        continue;
                    }
                    message.Write(payload, 0, payload.Length);
                    if ((head[0] & 0x80) != 0)
                    {
                        _received(text ? (object)Encoding.UTF8.GetString(message.ToArray()) : message.ToArray());
                    }
                }
            }
            catch (Exception e)
            {
                if (!_closing)
                {
                    _received(new Error(SocketIOErrors.Internal, e.Message));
                }
            }
            finally
            {
                Close();
                _received(null);
            }
        }

        private void Handshake(Stream stream)
        {
            var key = new byte[16];
            _random.NextBytes(key);
            var request = "GET " + _uri.AbsolutePath + "?EIO=3&transport=websocket HTTP/1.1\r\n"
                + "Host: " + _uri.Host + ":" + _uri.Port + "\r\n"
                + "Upgrade: websocket\r\nConnection: Upgrade\r\n"
                + "Sec-WebSocket-Key: " + Convert.ToBase64String(key) + "\r\nSec-WebSocket-Version: 13\r\n\r\n";
            var bytes = Encoding.ASCII.GetBytes(request);
            stream.Write(bytes, 0, bytes.Length);
            // The answer's head, up to its empty line: it must switch protocols.
            var head = new StringBuilder();
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                var b = stream.ReadByte();
                if (b < 0)
                {
                    throw new IOException("connection closed during the handshake");
                }
                head.Append((char)b);
            }
            var status = head.ToString().Split('\r')[0];
            if (status.IndexOf(" 101 ") < 0)
            {
                throw new IOException("handshake refused: " + status);
            }
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            var read = 0;
            while (read < count)
            {
                var n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    throw new IOException("connection closed");
                }
                read += n;
            }
            return buffer;
        }
    }
}
