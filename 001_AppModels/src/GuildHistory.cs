/*
 * Wraps one history entry's detail text as required protobuf-net string field 1, length-delimited
 * UTF-8, and keeps unknown fields in the extension store.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildHistory")]
    public partial class GuildHistory : global::ProtoBuf.IExtensible
    {
        public GuildHistory() {}
        
        /// <summary>
        /// Null on a new GuildHistory until detailText is assigned.
        /// </summary>
        private string _detailText;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"detailText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string detailText
        {
            get { return _detailText; }
            set { _detailText = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
