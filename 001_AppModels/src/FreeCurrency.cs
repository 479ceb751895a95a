/*
 * Pairs a FreeCurrencyMaster with an unsigned amount as a protobuf-net message whose members are
 * all required.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FreeCurrency")]
  public class FreeCurrency : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The master is embedded as a nested message under tag 0x0A, so each FreeCurrency carries its
    /// own name and description on the wire.
    /// </summary>
    private FreeCurrencyMaster _freeCurrencyMaster;
    private uint _amount;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"freeCurrencyMaster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public FreeCurrencyMaster freeCurrencyMaster
    {
      get { return _freeCurrencyMaster; }
      set { _freeCurrencyMaster = value; }
    }
    /// <summary>
    /// amount is unsigned; a value of 0 is still written, as 10 00, because the member is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint amount
    {
      get { return _amount; }
      set { _amount = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
