/*
 * Reports a capacity change as a protobuf-net message: the previous and new capacity, a success
 * flag and an optional Error. The class stores both numbers but computes nothing from them; the
 * difference between 50 and 60, for example, would have to be worked out by whoever reads it.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExpansionResult")]
  public class ExpansionResult : global::ProtoBuf.IExtensible
  {
    private uint _previousCapacity;
    private uint _capacity;
    /// <summary>
    /// error starts null and is optional with a null default, so it is written only when set.
    /// isSuccess is a separate required flag, and nothing here ties the two together.
    /// </summary>
    private Error _error = null;
    private bool _isSuccess;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"previousCapacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint previousCapacity
    {
      get { return _previousCapacity; }
      set { _previousCapacity = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint capacity
    {
      get { return _capacity; }
      set { _capacity = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(Error))]
    public Error error
    {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// Bool field 4: true is written as 20 01 and false as 20 00. Both are written because the
    /// member is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isSuccess
    {
      get { return _isSuccess; }
      set { _isSuccess = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
