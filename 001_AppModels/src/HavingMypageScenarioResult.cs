/*
 * Reports whether a MypageScenario is present through a required isExist flag, plus an optional
 * scenario that is left off the wire while it is null.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace App.Models
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HavingMypageScenarioResult")]
    public partial class HavingMypageScenarioResult : global::ProtoBuf.IExtensible
    {
        public HavingMypageScenarioResult() {}

        /// <summary>
        /// Null matches DefaultValue(null), so a message without tag 2 reads back with
        /// mypageScenario null. Nothing here ties that to isExist; the flag and the scenario are
        /// set independently.
        /// </summary>
        private MypageScenario _mypageScenario = null;
        private bool _isExist;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isExist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isExist
        {
            get { return _isExist; }
            set { _isExist = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mypageScenario", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public MypageScenario mypageScenario
        {
            get { return _mypageScenario; }
            set { _mypageScenario = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
