/*
 * Carries one arena rank entry as a protobuf message: a ranking point, a class ID and a class
 * name. Each field is required, so it is always written.
 */
using System;

namespace App.Models {

    [Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaRank")]
    public class ArenaRank :  global::ProtoBuf.IExtensible
  {
    private uint _rankingPoint;
    private uint _classID;
    private string _className;

    /// <summary>
    /// TwosComplement on a uint is a plain varint, so 100 takes one byte and 300 takes two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"rankingPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rankingPoint
    {
      get { return _rankingPoint; }
      set { _rankingPoint = value; }
    }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"classID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint classID
    {
      get { return _classID; }
      set { _classID = value; }
    }

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"className", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string className
    {
      get { return _className; }
      set { _className = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Keeps fields this contract does not know in extensionObject, which is created only when
    /// createIfMissing is true. Those fields therefore survive a read followed by a write.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
