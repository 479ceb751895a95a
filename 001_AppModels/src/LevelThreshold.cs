/*
 * Pairs a level number with an experience amount as required unsigned protobuf-net fields 1 and 2.
 * Its layout matches LevelTable field for field, so bytes written from one decode as the other.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelThreshold")]
    public partial class LevelThreshold : global::ProtoBuf.IExtensible
    {
        public LevelThreshold() {}
        
        /// <summary>
        /// Written even when zero, so level 0 with experience 0 still produces four bytes: two tag
        /// bytes and two zero values.
        /// </summary>
        private uint _level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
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
