/*
 * A minimal protobuf-net message with a signed id and a string name, both required.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Example")]
  public class Example : global::ProtoBuf.IExtensible
  {
    private int _id;
    private string _name;
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// id uses plain varint encoding, so 1 is 08 01. Any negative id takes ten bytes after the tag,
    /// because the int is sign-extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
