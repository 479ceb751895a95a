/*
 * Holds four required protobuf-net fields: a progress id, a Battle, a slot number and a continue
 * count. protobuf-net creates instances through the parameterless constructor and fills members by
 * tag number. Tags 1 to 4 therefore fix the wire layout and must keep their numbers. Fields that
 * the class does not know are kept in the extension object and written back when the message is
 * serialized again.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetProgressResult")]
    public partial class GetProgressResult : global::ProtoBuf.IExtensible
    {
        public GetProgressResult() {}
        
        /// <summary>
        /// Written as an unsigned varint, and because it is required it is written even when zero,
        /// so field 1 is always in the output.
        /// </summary>
        private uint _progressId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"progressId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint progressId
        {
            get { return _progressId; }
            set { _progressId = value; }
        }
        /// <summary>
        /// Null on a new instance; nothing in this class creates a Battle, so callers must assign
        /// one.
        /// </summary>
        private Battle _battle;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"battle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Battle battle
        {
            get { return _battle; }
            set { _battle = value; }
        }
        private uint _slotNumber;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"slotNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint slotNumber
        {
            get { return _slotNumber; }
            set { _slotNumber = value; }
        }
        private uint _continueCount;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"continueCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint continueCount
        {
            get { return _continueCount; }
            set { _continueCount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
