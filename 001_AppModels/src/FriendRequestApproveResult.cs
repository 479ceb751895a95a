/*
 * Carries a required isSuccess flag and a repeated Error list.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendRequestApproveResult")]
  public class FriendRequestApproveResult : global::ProtoBuf.IExtensible
  {
    private bool _isSuccess;
    /// <summary>
    /// The list is created up front and is readonly, so error is never null. Having no errors means
    /// an empty list and no field-2 bytes on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Error> _error = new global::System.Collections.Generic.List<Error>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isSuccess
    {
      get { return _isSuccess; }
      set { _isSuccess = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Error> error
    {
      get { return _error; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
