/*
 * Two required strings, name and description, serialized by protobuf-net as fields 1 and 2.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FreeCurrencyMaster")]
  public class FreeCurrencyMaster : global::ProtoBuf.IExtensible
  {
    private string _name;
    private string _description;
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// A field-1 string is written as tag 0x0A, then the UTF-8 byte length, then the bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// An empty description is still written, as 12 00, because the member is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string description
    {
      get { return _description; }
      set { _description = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
