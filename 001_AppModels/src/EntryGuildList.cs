/*
 * Wraps EntryGuild entries in one repeated protobuf field, so a whole list travels as a single
 * message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EntryGuildList")]
  [global::System.Serializable]
  public class EntryGuildList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Because the property has no setter, protobuf-net fills this existing list on read, appending
    /// each decoded EntryGuild in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<App.Models.EntryGuild> _entryGuild = new global::System.Collections.Generic.List<App.Models.EntryGuild>();
    [global::ProtoBuf.ProtoMember(1, Name=@"entryGuild", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<App.Models.EntryGuild> entryGuild
    {
      get { return _entryGuild; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
