/*
 * Joins a numeric membership ID to a GameUser and a Post as three required protobuf-net fields,
 * tags 1 to 3, and keeps unknown fields in the extension store.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildMember")]
    public partial class GuildMember : global::ProtoBuf.IExtensible
    {
        public GuildMember() {}
        
        /// <summary>
        /// Unsigned varint: an ID up to 127 fits in one byte, while 128 needs two.
        /// </summary>
        private uint _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// gameUser and post are reference-typed members, and both are null on a new GuildMember
        /// until they are assigned.
        /// </summary>
        private GameUser _gameUser;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gameUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GameUser gameUser
        {
            get { return _gameUser; }
            set { _gameUser = value; }
        }
        private Post _post;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"post", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Post post
        {
            get { return _post; }
            set { _post = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
