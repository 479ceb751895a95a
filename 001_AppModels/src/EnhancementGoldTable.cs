/*
 * Maps a grade to the gold it consumes as a two-field protobuf-net message; both values are uint
 * varints and both are marked required.
 */
using ProtoBuf;
using System;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EnhancementGoldTable")]
  [global::System.Serializable]
  public class EnhancementGoldTable : global::ProtoBuf.IExtensible
  {
    
    private uint _grade;
    private uint _consumeGold;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grade
    {
      get { return _grade; }
      set { _grade = value; }
    }
    /// <summary>
    /// A consumeGold of 0 is still written on the wire, because IsRequired makes the serializer
    /// emit the field whatever its value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"consumeGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint consumeGold
    {
      get { return _consumeGold; }
      set { _consumeGold = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
