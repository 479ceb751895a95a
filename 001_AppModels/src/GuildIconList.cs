/*
 * Carries a list of GuildIcon entries as repeated protobuf-net field 1, one record per icon in
 * list order; an empty list adds no bytes.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace App.Models
{
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildIconList")]
    public partial class GuildIconList : global::ProtoBuf.IExtensible
    {
        public GuildIconList() {}
        
        /// <summary>
        /// Getter-only and readonly, so callers fill it with Add. On read, protobuf-net appends
        /// decoded icons, so merging into an instance that already holds icons keeps the old ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GuildIcon> _items = new global::System.Collections.Generic.List<GuildIcon>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GuildIcon> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
