/*
 * Wraps one signed count as protobuf-net field 1 and keeps unknown fields in the extension store
 * so they survive a round trip.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Gold")]
    public partial class Gold : global::ProtoBuf.IExtensible
    {
        public Gold() {}
        
        /// <summary>
        /// TwosComplement is a plain varint, so a count of 5 takes one byte but any negative count,
        /// such as -1, takes ten.
        /// </summary>
        private int _count;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
