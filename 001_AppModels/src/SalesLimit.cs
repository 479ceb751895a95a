/*
 * A protobuf-net message describing a sales limit: how it resets, a purchase count and an optional
 * limit. Each property only reads and writes its backing field. The field numbers 1 to 3 in the
 * attributes identify the values on the wire, not the member names or the order of declaration.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"SalesLimit")]
    [global::System.Serializable]
    public class SalesLimit : IExtensible
    {
        private App.Models.SalesLimit.ResetType _type;
        /// <summary>
        /// Required, so the reset type is written even when it is DAILY (0). The enum goes out as
        /// its integer varint, so MONTHLY is sent as 2.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public App.Models.SalesLimit.ResetType type
        {
            get { return _type; }
            set { _type = value; }
        }
        private uint _buyCount;
        [ProtoMember(2, IsRequired = true, Name=@"buyCount", DataFormat = DataFormat.TwosComplement)]
        public uint buyCount
        {
            get { return _buyCount; }
            set { _buyCount = value; }
        }
        /// <summary>
        /// Optional with a default of zero. A limit of 0 is left off the wire, and a reader that
        /// finds no field 3 keeps 0, so an absent limit and a zero limit look the same.
        /// </summary>
        private uint _limit = default(uint);
        [ProtoMember(3, IsRequired = false, Name=@"limit", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint limit
        {
            get { return _limit; }
            set { _limit = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// The numeric values are what the wire carries, so changing one changes what an existing
        /// payload decodes to.
        /// </summary>
        [ProtoContract(Name=@"ResetType")]
        public enum ResetType
        {
            
            [ProtoEnum(Name=@"DAILY", Value=0)]
            DAILY = 0,
            
            [ProtoEnum(Name=@"WEEKLY", Value=1)]
            WEEKLY = 1,
            
            [ProtoEnum(Name=@"MONTHLY", Value=2)]
            MONTHLY = 2,
            
            [ProtoEnum(Name=@"NEVER", Value=3)]
            NEVER = 3
        }

    }
}
