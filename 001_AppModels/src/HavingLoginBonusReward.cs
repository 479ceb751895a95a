/*
 * Records one reward entry as two required unsigned protobuf-net fields, a login bonus ID and a
 * day count, and keeps unknown fields in the extension store.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HavingLoginBonusReward")]
    public partial class HavingLoginBonusReward : global::ProtoBuf.IExtensible
    {
        public HavingLoginBonusReward() {}
        
        private uint _loginBonusID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"loginBonusID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint loginBonusID
        {
            get { return _loginBonusID; }
            set { _loginBonusID = value; }
        }
        /// <summary>
        /// Both fields are unsigned varints written even when zero, so an entry for ID 3 on day 2
        /// takes four bytes: one tag byte and one value byte each.
        /// </summary>
        private uint _dayCount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"dayCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint dayCount
        {
            get { return _dayCount; }
            set { _dayCount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
