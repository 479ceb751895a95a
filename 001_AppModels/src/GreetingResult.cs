/*
 * Holds the outcome of a greeting request as a protobuf-net message: AP before and after recovery,
 * a success flag, request and success counts, and an optional Error. The five required fields are
 * always written, while error is left out while it is null. The wire layout follows tag numbers,
 * not declaration order. That is why error keeps tag 4 although it is declared after tags 5 and 6.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace App.Models
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GreetingResult")]
    public partial class GreetingResult : global::ProtoBuf.IExtensible
    {
        public GreetingResult() {}

        /// <summary>
        /// Starts null to match DefaultValue(null) on error, so protobuf-net writes tag 4 only when
        /// an Error is set and leaves this null when tag 4 is missing on read.
        /// </summary>
        private Error _error = null;
        private uint _beforeRecoverAP;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"beforeRecoverAP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint beforeRecoverAP
        {
            get { return _beforeRecoverAP; }
            set { _beforeRecoverAP = value; }
        }
        private uint _afterRecoverAP;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"afterRecoverAP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint afterRecoverAP
        {
            get { return _afterRecoverAP; }
            set { _afterRecoverAP = value; }
        }
        private bool _isSuccess;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
      /// <summary>
      /// Tag 5, not 4, because 4 belongs to error further down; a new member needs a tag that no
      /// other property uses.
      /// </summary>
      private uint _requestCount;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"requestCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint requestCount
        {
            get { return _requestCount; }
            set { _requestCount = value; }
        }
        private uint _successCount;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"successCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint successCount
        {
            get { return _successCount; }
            set { _successCount = value; }
        }
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
