/*
 * Reports whether a login bonus is present through a required isExist flag, plus an optional
 * HavingLoginBonus that is left off the wire while it is null.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace App.Models
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HavingLoginBonusResult")]
    public partial class HavingLoginBonusResult : global::ProtoBuf.IExtensible
    {
        public HavingLoginBonusResult() {}

        /// <summary>
        /// Null matches DefaultValue(null), so a message without tag 2 reads back with
        /// havingLoginBonus null. The class does not tie this field to isExist; either may hold any
        /// value independently.
        /// </summary>
        private HavingLoginBonus _havingLoginBonus = null;
        private bool _isExist;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isExist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isExist
        {
            get { return _isExist; }
            set { _isExist = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"havingLoginBonus", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public HavingLoginBonus havingLoginBonus
        {
            get { return _havingLoginBonus; }
            set { _havingLoginBonus = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
