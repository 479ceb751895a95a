// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"ChatGuildMessage")]
    public partial class ChatGuildMessage : IExtensible
    {
        /// <summary>
        /// Only tag numbers travel on the wire, so the snake_case property names can change in C#
        /// without affecting the server.
        /// </summary>
        [ProtoMember(1, Name = @"id")]
        public int id { get; set; }

        [ProtoMember(2, Name = @"game_user_id")]
        public int game_user_id { get; set; }

        [ProtoMember(3, Name = @"name")]
        public string name { get; set; }

        /// <summary>
        /// icon_id and user_icon are separate string fields, tags 4 and 8; either may be null when
        /// not sent.
        /// </summary>
        [ProtoMember(4, Name = @"icon_id")]
        public string icon_id { get; set; }

        [ProtoMember(5, Name = @"message")]
        public string message { get; set; }

        /// <summary>
        /// stamp is a signed int, so a negative value is legal and is sent as a ten-byte varint.
        /// </summary>
        [ProtoMember(6, Name = @"stamp")]
        public int stamp { get; set; }

        [ProtoMember(7, Name = @"created_datetime")]
        public uint created_datetime { get; set; }

        [ProtoMember(8, Name = @"user_icon")]
        public string user_icon { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
