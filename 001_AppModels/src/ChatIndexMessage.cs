// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"ChatIndexMessage")]
    public partial class ChatIndexMessage : IExtensible
    {
        [ProtoMember(1, Name = @"id")]
        public int id { get; set; }

        /// <summary>
        /// Being a bool, is_guild reads as false both when sent false and when left out.
        /// </summary>
        [ProtoMember(2, Name = @"is_guild")]
        public bool is_guild { get; set; }

        /// <summary>
        /// chat_guild_message and chat_personal_message are both optional nested messages;
        /// whichever the server omits stays null, so check before use.
        /// </summary>
        [ProtoMember(3, Name = @"chat_guild_message")]
        public ChatGuildMessage chat_guild_message { get; set; }

        [ProtoMember(4, Name = @"guild_id")]
        public int guild_id { get; set; }

        [ProtoMember(5, Name = @"chat_personal_message")]
        public ChatPersonalMessage chat_personal_message { get; set; }

        /// <summary>
        /// guild_id and chatPersonalRoomID are signed ints that default to 0 when the message omits
        /// them.
        /// </summary>
        [ProtoMember(6, Name = @"chatPersonalRoomID")]
        public int chatPersonalRoomID { get; set; }

        [ProtoMember(7, Name = @"created_datetime")]
        public uint created_datetime { get; set; }

        [ProtoMember(8, Name = @"is_read")]
        public bool is_read { get; set; }

        /// <summary>
        /// Retains unknown tags so they are written back when this object is serialized again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
