/*
 * Maps one level number to an experience amount as two required unsigned protobuf-net fields, and
 * keeps unknown fields in the extension store.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelTable")]
    public partial class LevelTable : global::ProtoBuf.IExtensible
    {
        public LevelTable() {}
        
        private uint _level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Unsigned varint: an experience of 1000 needs two bytes, 20000 needs three, and the
        /// largest uint needs five.
        /// </summary>
        private uint _experience;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint experience
        {
            get { return _experience; }
            set { _experience = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
