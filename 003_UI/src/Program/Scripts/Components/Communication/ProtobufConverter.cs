/*
 * Encoding wraps each message in an entry of its proto name and its own serialized bytes, then
 * appends the entry to the body as field 1; decoding reads those entries back, finds each type by
 * name and deserializes the bytes as that type. NameOf is used both when writing names and when
 * building the lookup, so a type written by this class decodes back to the same type, as long as
 * no other App.Models type shares its name. The name-to-type map and the serializer are static and
 * shared by every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ProtoBuf;

namespace Program.Scripts.Components.Communication
{
    /// <summary>
    /// Wire form of the message lists that ApiClient sends and receives, and of the socket
    /// messages' attachments. It is itself protobuf:
    ///   message MessageList  { repeated TypedMessage messages = 1; }
    ///   message TypedMessage { string type = 1; bytes data = 2; }
    /// type is the message's proto name (its ProtoContract Name, e.g. "Guild") and data the
    /// message as ProtoSerializer writes it. An empty body is an empty list.
    /// </summary>
    public static class ProtobufConverter
    {
        /// <summary>
        /// Wire type 2 in the low three bits of a tag; tag = field &lt;&lt; 3 | 2, so field 1 is 10
        /// and field 2 is 18.
        /// </summary>
        private const int LENGTH_DELIMITED = 2;

        private static readonly ProtoSerializer _serializer = new ProtoSerializer();

        /// <summary>
        /// Built on the first TypeOf call and reused after that.
        /// </summary>
        private static Dictionary<string, Type> _typesByName;

        public static byte[] SerializeRequestData(IEnumerable<IExtensible> messages)
        {
            var body = new MemoryStream();
            foreach (var message in messages)
            {
                // Each message goes into its own stream first, so its length is known before it is
                // written as field data.
                var data = new MemoryStream();
                _serializer.Serialize(data, message);

                var entry = new MemoryStream();
                WriteField(entry, 1, Encoding.UTF8.GetBytes(NameOf(message.GetType())));
                WriteField(entry, 2, data.ToArray());
                // One field 1 per message; an empty message list gives an empty body.
                WriteField(body, 1, entry.ToArray());
            }
            return body.ToArray();
        }

        public static List<IExtensible> DeserializeResponseData(byte[] body)
        {
            var messages = new List<IExtensible>();
            // A null body gives an empty list, and an empty array does too, because the loop below
            // never runs.
            if (body == null)
            {
                return messages;
            }

            var position = 0;
            while (position < body.Length)
            {
                // At the top level only field 1 is accepted; any other field number throws.
                var entry = ReadField(body, ref position, 1);
                var entryPosition = 0;
                string typeName = null;
                // An entry with no field 2 is deserialized from zero bytes.
                byte[] data = new byte[0];
                // Fields may come in any order; unknown ones are an error, as in a broken body.
                while (entryPosition < entry.Length)
                {
                    // The field number is tag >> 3; ReadBytes checks the wire type, tag & 7.
                    var tag = (int) ReadVarint(entry, ref entryPosition);
                    var bytes = ReadBytes(entry, ref entryPosition, tag);
                    if (tag >> 3 == 1) typeName = Encoding.UTF8.GetString(bytes);
                    else if (tag >> 3 == 2) data = bytes;
                    else throw new InvalidDataException("Unknown field in message entry: " + (tag >> 3));
                }

                var type = TypeOf(typeName);
                messages.Add((IExtensible) _serializer.Deserialize(new MemoryStream(data), null, type));
            }
            return messages;
        }

        /// <summary>
        /// The proto name of a message type, which both sides use to pick the type.
        /// </summary>
        public static string NameOf(Type type)
        {
            var contract = (ProtoContractAttribute) Attribute.GetCustomAttribute(type, typeof(ProtoContractAttribute));
            // Falls back to the class name when the contract has no name.
            return contract != null && !string.IsNullOrEmpty(contract.Name) ? contract.Name : type.Name;
        }

        private static Type TypeOf(string name)
        {
            if (_typesByName == null)
            {
                // Every message class of App.Models; the first one of a name wins.
                var typesByName = new Dictionary<string, Type>();
                // Scans the whole assembly once.
                foreach (var type in typeof(ProtobufConverter).Assembly.GetTypes()
                             .Where(t => t.Namespace == "App.Models" && typeof(IExtensible).IsAssignableFrom(t)))
                {
                    var key = NameOf(type);
                    // Which duplicate wins depends on the order GetTypes returns.
                    if (!typesByName.ContainsKey(key)) typesByName.Add(key, type);
                }
                _typesByName = typesByName;
            }

            Type found;
            // An entry without field 1 leaves the name null and throws here, as an unknown name
            // does.
            if (name == null || !_typesByName.TryGetValue(name, out found))
            {
                throw new InvalidDataException("Unknown message type: " + name);
            }
            return found;
        }

        private static void WriteField(Stream stream, int field, byte[] bytes)
        {
            WriteVarint(stream, (ulong) ((field << 3) | LENGTH_DELIMITED));
            WriteVarint(stream, (ulong) bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Seven bits per byte, low bits first, with the high bit set on every byte but the last:
        /// 300 is written as 0xAC 0x02.
        /// </summary>
        private static void WriteVarint(Stream stream, ulong value)
        {
            while (value >= 0x80)
            {
                stream.WriteByte((byte) (value | 0x80));
                value >>= 7;
            }
            stream.WriteByte((byte) value);
        }

        private static byte[] ReadField(byte[] buffer, ref int position, int expectedField)
        {
            var tag = (int) ReadVarint(buffer, ref position);
            if (tag >> 3 != expectedField)
            {
                throw new InvalidDataException("Unexpected field in message list: " + (tag >> 3));
            }
            return ReadBytes(buffer, ref position, tag);
        }

        private static byte[] ReadBytes(byte[] buffer, ref int position, int tag)
        {
            if ((tag & 7) != LENGTH_DELIMITED)
            {
                throw new InvalidDataException("Expected a length-delimited field, got wire type " + (tag & 7));
            }
            var length = (int) ReadVarint(buffer, ref position);
            // A varint too big for int can cast to a negative length, which is caught here as
            // well.
            if (length < 0 || position + length > buffer.Length)
            {
                throw new InvalidDataException("Field runs past the end of the body");
            }
            var bytes = new byte[length];
            Array.Copy(buffer, position, bytes, 0, length);
            position += length;
            return bytes;
        }

        private static ulong ReadVarint(byte[] buffer, ref int position)
        {
            ulong value = 0;
            // Reads at most ten bytes (shifts 0 to 63) before giving up.
            for (var shift = 0; shift < 64; shift += 7)
            {
                if (position >= buffer.Length)
                {
                    throw new InvalidDataException("Varint runs past the end of the body");
                }
                var b = buffer[position++];
                value |= (ulong) (b & 0x7F) << shift;
                // The first byte with a clear high bit ends the value.
                if ((b & 0x80) == 0) return value;
            }
            throw new InvalidDataException("Varint too long");
        }
    }
}
