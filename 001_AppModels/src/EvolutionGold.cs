/*
 * Carries two unsigned counters, fromGrade and consumeGold, as a protobuf-net message; both are
 * required, so they are written even when zero.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EvolutionGold")]
  public class EvolutionGold : global::ProtoBuf.IExtensible
  {
    private uint _fromGrade;
    private uint _consumeGold;
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Field 1 is a varint: a value of 5 encodes as the bytes 08 05.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"fromGrade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint fromGrade
    {
      get { return _fromGrade; }
      set { _fromGrade = value; }
    }
    /// <summary>
    /// Field 2 is a varint: 300 encodes as 10 AC 02, which is the tag byte followed by two
    /// seven-bit groups.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"consumeGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint consumeGold
    {
      get { return _consumeGold; }
      set { _consumeGold = value; }
    }

    /// <summary>
    /// Lets protobuf-net keep fields this class does not declare in extensionObject; the holder is
    /// only created when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
