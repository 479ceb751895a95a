// Stand-in for the game's server: the body form the client's ApiClient speaks (MessageListCodec), read and written here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ProtoBuf;

namespace GameServer
{
    /// <summary>
    /// A body is a protobuf MessageList { repeated TypedMessage messages = 1; } where
    /// TypedMessage { string type = 1; bytes data = 2; }: type is the message's ProtoContract name,
    /// data the message as the game's ProtoSerializer writes it. An empty body is an empty list.
    /// </summary>
    public static class Wire
    {
        private const int LENGTH_DELIMITED = 2;

        private static readonly ProtoSerializer _serializer = new ProtoSerializer();

        private static readonly Dictionary<string, Type> _typesByName = LoadTypes();

        public static byte[] Encode(IEnumerable<object> messages)
        {
            var body = new MemoryStream();
            foreach (var message in messages)
            {
                var data = new MemoryStream();
                _serializer.Serialize(data, message);
                var entry = new MemoryStream();
                WriteField(entry, 1, Encoding.UTF8.GetBytes(NameOf(message.GetType())));
                WriteField(entry, 2, data.ToArray());
                WriteField(body, 1, entry.ToArray());
            }
            return body.ToArray();
        }

        public static List<object> Decode(byte[] body)
        {
            var messages = new List<object>();
            var position = 0;
            while (body != null && position < body.Length)
            {
                var tag = (int) ReadVarint(body, ref position);
                var entry = ReadBytes(body, ref position, tag);
                if (tag >> 3 != 1)
                {
                    continue;
                }
                string typeName = null;
                var data = new byte[0];
                var entryPosition = 0;
                while (entryPosition < entry.Length)
                {
                    var entryTag = (int) ReadVarint(entry, ref entryPosition);
                    var bytes = ReadBytes(entry, ref entryPosition, entryTag);
                    if (entryTag >> 3 == 1) typeName = Encoding.UTF8.GetString(bytes);
                    else if (entryTag >> 3 == 2) data = bytes;
                }
                Type type;
                if (typeName == null || !_typesByName.TryGetValue(typeName, out type))
                {
                    throw new ApiError(400, "unknown message type " + typeName);
                }
                messages.Add(_serializer.Deserialize(new MemoryStream(data), null, type));
            }
            return messages;
        }

        public static string NameOf(Type type)
        {
            var contract = (ProtoContractAttribute) Attribute.GetCustomAttribute(type, typeof(ProtoContractAttribute));
            return contract != null && !string.IsNullOrEmpty(contract.Name) ? contract.Name : type.Name;
        }

        private static Dictionary<string, Type> LoadTypes()
        {
            // The first class of a name wins, as on the client's side.
            var types = new Dictionary<string, Type>();
            foreach (var type in typeof(ProtoSerializer).Assembly.GetTypes()
                         .Where(t => t.Namespace == "App.Models" && typeof(IExtensible).IsAssignableFrom(t)))
            {
                var name = NameOf(type);
                if (!types.ContainsKey(name)) types.Add(name, type);
            }
            return types;
        }

        private static void WriteField(Stream stream, int field, byte[] bytes)
        {
            WriteVarint(stream, (ulong) ((field << 3) | LENGTH_DELIMITED));
            WriteVarint(stream, (ulong) bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static void WriteVarint(Stream stream, ulong value)
        {
            while (value >= 0x80)
            {
                stream.WriteByte((byte) (value | 0x80));
                value >>= 7;
            }
            stream.WriteByte((byte) value);
        }

        private static byte[] ReadBytes(byte[] buffer, ref int position, int tag)
        {
            if ((tag & 7) != LENGTH_DELIMITED)
            {
                throw new ApiError(400, "expected a length-delimited field");
            }
            var length = (int) ReadVarint(buffer, ref position);
            if (length < 0 || position + length > buffer.Length)
            {
                throw new ApiError(400, "field runs past the end of the body");
            }
            var bytes = new byte[length];
            Array.Copy(buffer, position, bytes, 0, length);
            position += length;
            return bytes;
        }

        private static ulong ReadVarint(byte[] buffer, ref int position)
        {
            ulong value = 0;
            for (var shift = 0; shift < 64; shift += 7)
            {
                if (position >= buffer.Length)
                {
                    throw new ApiError(400, "varint runs past the end of the body");
                }
                var b = buffer[position++];
                value |= (ulong) (b & 0x7F) << shift;
                if ((b & 0x80) == 0) return value;
            }
            throw new ApiError(400, "varint too long");
        }
    }
}
