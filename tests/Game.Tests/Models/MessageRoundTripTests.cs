/*
 * Round-trips protocol messages through one shared ProtoSerializer instance. One test checks that
 * enum, scalar, nested and repeated fields survive a write and a read. The other checks that a
 * field the model doesn't declare is kept on read and written out again.
 */
using System.IO;
using App.Models;
using ProtoBuf;
using Xunit;

namespace Game.Tests.Models
{
    // The messages exchanged with the game's server, written and read through the precompiled ProtoSerializer.
    [Collection("engine loop")]
    public class MessageRoundTripTests
    {
        private static readonly ProtoSerializer Serializer = new ProtoSerializer();

        private static T RoundTrip<T>(T message)
        {
            using (var stream = new MemoryStream())
            {
                Serializer.Serialize(stream, message);
                // Rewinds the stream after writing; without it the read would start at the end and
                // find no data.
                stream.Position = 0;
                // Passing null as the existing value makes the serializer build a fresh T from the
                // stream.
                return (T)Serializer.Deserialize(stream, null, typeof(T));
            }
        }

        [Fact]
        public void NestedAndRepeatedFieldsComeBackEqual()
        {
            var sent = new GachaResult
            {
                gachaTimesType = GachaResult.GachaTimesType.GachaTimesTypeMulti,
                gachaKind = GachaResult.GachaKind.Shop,
                isSuccess = true,
                error = new Error { code = 7, message = "sold out", id = "e-1" },
            };
            sent.receivedContents.Add(new GachaReceivedContent { isNewlyAcquired = true, havingEquipment = new Equipment { id = 11, isLocked = true, acquisitionAt = 1700000000 } });
            // Second entry with havingEquipment left unset, which must read back as null rather
            // than as an empty Equipment.
            sent.receivedContents.Add(new GachaReceivedContent { isNewlyAcquired = false });

            var read = RoundTrip(sent);

            Assert.Equal(GachaResult.GachaTimesType.GachaTimesTypeMulti, read.gachaTimesType);
            Assert.Equal(GachaResult.GachaKind.Shop, read.gachaKind);
            Assert.True(read.isSuccess);
            Assert.Equal(7u, read.error.code);
            Assert.Equal("sold out", read.error.message);
            Assert.Equal("e-1", read.error.id);
            Assert.Equal(2, read.receivedContents.Count);
            Assert.True(read.receivedContents[0].isNewlyAcquired);
            Assert.Equal(11, read.receivedContents[0].havingEquipment.id);
            Assert.True(read.receivedContents[0].havingEquipment.isLocked);
            Assert.Equal(1700000000u, read.receivedContents[0].havingEquipment.acquisitionAt);
            Assert.False(read.receivedContents[1].isNewlyAcquired);
            Assert.Null(read.receivedContents[1].havingEquipment);
        }

        [Fact]
        public void FieldUnknownToTheReaderSurvivesReadAndWrite()
        {
            // A newer peer's Token with an extra field 9 that this model doesn't declare.
            byte[] wire;
            using (var stream = new MemoryStream())
            {
                Serializer.Serialize(stream, new Token { access_token = "abc", expire_in = 3600 });
                // Tag byte for field 9 with wire type 2 (length-delimited): (9 << 3) | 2 = 74.
                stream.WriteByte((9 << 3) | 2);
                // Length prefix matching the three payload bytes written next.
                stream.WriteByte(3);
                stream.Write(new byte[] { 0x61, 0x62, 0x63 }, 0, 3);
                wire = stream.ToArray();
            }

            Token read;
            using (var stream = new MemoryStream(wire))
            {
                read = (Token)Serializer.Deserialize(stream, null, typeof(Token));
            }
            // Writing the read Token again checks that the undeclared field was kept on the object
            // and serialized back out, not only parsed.
            var again = RoundTrip(read);

            Assert.Equal("abc", again.access_token);
            Assert.Equal(3600, again.expire_in);
            // Extensible.GetValue reads field 9 out of the extension data the Token carries.
            Assert.Equal("abc", Extensible.GetValue<string>(again, 9));
        }
    }
}
