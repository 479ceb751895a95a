/*
 * Holds an ordered list of GuildHistory entries as repeated protobuf-net field 1. Each entry is
 * written as its own field-1 record in list order, and an empty list writes nothing.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace App.Models
{
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildHistoryList")]
    public partial class GuildHistoryList : global::ProtoBuf.IExtensible
    {
        public GuildHistoryList() {}
        
        /// <summary>
        /// Readonly with only a getter, because protobuf-net adds decoded entries to this existing
        /// list instead of replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GuildHistory> _items = new global::System.Collections.Generic.List<GuildHistory>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GuildHistory> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
