/*
 * Groups login-bonus data as a protobuf-net message: a day count, a max-day flag, a next-bonus
 * flag, the LoginBonus itself, one reward for this login, and a list of rewards. Tags run from 1
 * to 6, but the list, tag 5, is declared first; the wire layout follows tags, not source order.
 * Unknown fields are kept in the extension store.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace App.Models
{
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HavingLoginBonus")]
    public partial class HavingLoginBonus : global::ProtoBuf.IExtensible
    {
        public HavingLoginBonus() {}
        
        /// <summary>
        /// Repeated tag 5 with no IsRequired: an empty list writes nothing, and protobuf-net
        /// appends decoded rewards to this readonly list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<HavingLoginBonusReward> _havingLoginBonusRewards = new global::System.Collections.Generic.List<HavingLoginBonusReward>();
        [global::ProtoBuf.ProtoMember(5, Name=@"havingLoginBonusRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<HavingLoginBonusReward> havingLoginBonusRewards
        {
            get { return _havingLoginBonusRewards; }
        }
        /// <summary>
        /// Unsigned varint and required, so a day count of 0 is still written; a day count of 1
        /// costs one byte.
        /// </summary>
        private uint _dayCount;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dayCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint dayCount
        {
            get { return _dayCount; }
            set { _dayCount = value; }
        }
        private bool _isMaxDay;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isMaxDay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isMaxDay
        {
            get { return _isMaxDay; }
            set { _isMaxDay = value; }
        }
        private bool _existsNextLoginBonus;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"existsNextLoginBonus", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool existsNextLoginBonus
        {
            get { return _existsNextLoginBonus; }
            set { _existsNextLoginBonus = value; }
        }
        private LoginBonus _loginBonus;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"loginBonus", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public LoginBonus loginBonus
        {
            get { return _loginBonus; }
            set { _loginBonus = value; }
        }
        /// <summary>
        /// A single reward at tag 6, of the same type as the list items; nothing in this class
        /// requires it to appear in havingLoginBonusRewards as well.
        /// </summary>
        private HavingLoginBonusReward _thisHavingLoginBonusReward;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"thisHavingLoginBonusReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public HavingLoginBonusReward thisHavingLoginBonusReward
        {
            get { return _thisHavingLoginBonusReward; }
            set { _thisHavingLoginBonusReward = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
