/*
 * Pairs a SpecialUserIcon with two required flags, isNew and isAvatar, as protobuf-net fields 1 to
 * 3, and keeps unknown fields in the extension store.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HavingSpecialUserIcon")]
    public partial class HavingSpecialUserIcon : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net creates instances through this constructor before it fills fields by tag.
        /// </summary>
        public HavingSpecialUserIcon() {}
        
        /// <summary>
        /// Null on a new instance until assigned.
        /// </summary>
        private SpecialUserIcon _specialUserIcon;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"specialUserIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SpecialUserIcon specialUserIcon
        {
            get { return _specialUserIcon; }
            set { _specialUserIcon = value; }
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
