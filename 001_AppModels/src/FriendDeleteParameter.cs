/*
 * A request body carrying one signed user_friend_id as a required protobuf-net field.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendDeleteParameter")]
  public class FriendDeleteParameter : global::ProtoBuf.IExtensible
  {
    private int _user_friend_id;
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Plain varint: 3 encodes as 08 03, and a negative id would take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_friend_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int user_friend_id
    {
      get { return _user_friend_id; }
      set { _user_friend_id = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
