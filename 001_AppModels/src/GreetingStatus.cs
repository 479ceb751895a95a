/*
 * Pairs two signed counters, greetings sent and received, as required protobuf-net fields 1 and 2,
 * and keeps unrecognised fields in its extension store.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GreetingStatus")]
    public partial class GreetingStatus : global::ProtoBuf.IExtensible
    {
        public GreetingStatus() {}
        
        /// <summary>
        /// Both counters are TwosComplement varints, so a count of 5 costs one byte and a negative
        /// count costs ten; each is written even when zero.
        /// </summary>
        private int _sendGreetingCount;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sendGreetingCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sendGreetingCount
        {
            get { return _sendGreetingCount; }
            set { _sendGreetingCount = value; }
        }
        private int _receivedGreetingCount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"receivedGreetingCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int receivedGreetingCount
        {
            get { return _receivedGreetingCount; }
            set { _receivedGreetingCount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
