// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"ChatPersonalMessage")]
    public partial class ChatPersonalMessage : IExtensible
    {
        /// <summary>
        /// The sender_ and another_ pairs each join an int user id with a string name; the ids
        /// default to 0 and the names to null when not sent.
        /// </summary>
        [ProtoMember(1, Name = @"id")]
        public int id { get; set; }

        [ProtoMember(2, Name = @"sender_game_user_id")]
        public int sender_game_user_id { get; set; }

        [ProtoMember(3, Name = @"sender_name")]
        public string sender_name { get; set; }

        [ProtoMember(4, Name = @"another_game_user_id")]
        public int another_game_user_id { get; set; }

        [ProtoMember(5, Name = @"another_name")]
        public string another_name { get; set; }

        /// <summary>
        /// Unlike ChatGuildMessage, there is no user_icon field; only icon_id, tag 6, carries an
        /// icon value.
        /// </summary>
        [ProtoMember(6, Name = @"icon_id")]
        public string icon_id { get; set; }

        [ProtoMember(7, Name = @"message")]
        public string message { get; set; }

        [ProtoMember(8, Name = @"stamp")]
        public int stamp { get; set; }

        /// <summary>
        /// Tag 9 here while ChatGuildMessage uses 7 for the same name, so bytes of one type can't
        /// be read as the other.
        /// </summary>
        [ProtoMember(9, Name = @"created_datetime")]
        public uint created_datetime { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
