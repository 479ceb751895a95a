/*
 * Wraps a repeated list of EntryGameUser messages under field 1, each element written as its own
 * length-delimited entry.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EntryGameUserList")]
  [global::System.Serializable]
  public class EntryGameUserList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is readonly and initialized at construction, so callers add entries with Add rather
    /// than assigning a new list. An empty list writes nothing and reads back as empty, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<App.Models.EntryGameUser> _entryGameUser = new global::System.Collections.Generic.List<App.Models.EntryGameUser>();
    [global::ProtoBuf.ProtoMember(1, Name=@"entryGameUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<App.Models.EntryGameUser> entryGameUser
    {
      get { return _entryGameUser; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
