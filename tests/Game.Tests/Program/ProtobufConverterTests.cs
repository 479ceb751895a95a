/*
 * Checks ProtobufConverter's body framing. A mixed list of messages comes back in order, each with
 * its concrete type. An empty body reads as an empty list, and an entry naming an unknown type
 * throws.
 */
using System.Collections.Generic;
using System.IO;
using App.Models;
using Program.Scripts.Components.Communication;
using ProtoBuf;
using Xunit;

namespace Game.Tests.Program
{
    // The body framing ApiClient sends and reads: a list of typed protobuf messages.
    [Collection("engine loop")]
    public class ProtobufConverterTests
    {
        [Fact]
        public void MessagesOfDifferentTypesComeBackInOrderWithTheirTypes()
        {
            var body = ProtobufConverter.SerializeRequestData(new List<IExtensible>
            {
                new Friend { id = 3, game_user_id = 10, friend_user_id = 20 },
                new FriendDeleteResult { isSuccess = true },
            });

            var read = ProtobufConverter.DeserializeResponseData(body);

            Assert.Equal(2, read.Count);
            var friend = Assert.IsType<Friend>(read[0]);
            Assert.Equal(20, friend.friend_user_id);
            Assert.True(Assert.IsType<FriendDeleteResult>(read[1]).isSuccess);
            Assert.Empty(ProtobufConverter.DeserializeResponseData(new byte[0]));
        }

        [Fact]
        public void AnUnknownMessageTypeIsRefused()
        {
            // field 1 { field 1: "NoSuchMessage" }
            var name = System.Text.Encoding.UTF8.GetBytes("NoSuchMessage");
            // 0x0A is the tag of field 1 with wire type 2; the single-byte length works because
            // the name is under 128 bytes.
            var entry = new List<byte> { 0x0A, (byte) name.Length };
            entry.AddRange(name);
            // Entry is wrapped once more as field 1 of the body.
            var body = new List<byte> { 0x0A, (byte) entry.Count };
            body.AddRange(entry);

            Assert.Throws<InvalidDataException>(() => ProtobufConverter.DeserializeResponseData(body.ToArray()));
        }
    }
}
