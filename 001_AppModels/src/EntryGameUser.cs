/*
 * Pairs an integer ID with a GameUser message, forming one element of the list carried by
 * EntryGameUserList.
 */
using ProtoBuf;
using System;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EntryGameUser")]
  [global::System.Serializable]
  public class EntryGameUser : global::ProtoBuf.IExtensible
  {
    
    private int _ID;
    private App.Models.GameUser _gameUser;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// ID uses TwosComplement, a plain varint, so a negative ID would take ten bytes on the wire
    /// while small positive IDs take one or two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gameUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public App.Models.GameUser gameUser
    {
      get { return _gameUser; }
      set { _gameUser = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
