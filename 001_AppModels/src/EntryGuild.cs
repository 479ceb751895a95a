/*
 * Pairs an integer ID with a ListableGuild message, the element type of the list in
 * EntryGuildList.
 */
using ProtoBuf;
using System;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EntryGuild")]
  [global::System.Serializable]
  public class EntryGuild : global::ProtoBuf.IExtensible
  {
    
    private int _ID;
    private App.Models.ListableGuild _listableGuild;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// The guild is embedded as a nested message under tag 2. Its own fields are serialized by
    /// ListableGuild's contract and prefixed here with their total byte length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"listableGuild", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public App.Models.ListableGuild listableGuild
    {
      get { return _listableGuild; }
      set { _listableGuild = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
