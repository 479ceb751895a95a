/*
 * Pairs a UserIcon with two required flags, isNew and isAvatar, as protobuf-net fields 1 to 3, and
 * keeps unknown fields in the extension store.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HavingUserIcon")]
    public partial class HavingUserIcon : global::ProtoBuf.IExtensible
    {
        public HavingUserIcon() {}
        
        /// <summary>
        /// Null on a new HavingUserIcon until a UserIcon is assigned.
        /// </summary>
        private UserIcon _userIcon;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public UserIcon userIcon
        {
            get { return _userIcon; }
            set { _userIcon = value; }
        }
        /// <summary>
        /// Both flags are required booleans, written as varint 0 or 1 even when false, so each
        /// costs two bytes with its tag.
        /// </summary>
        private bool _isNew;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isNew", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
        private bool _isAvatar;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"isAvatar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isAvatar
        {
            get { return _isAvatar; }
            set { _isAvatar = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
