/*
 * Carries a repeated signed int field of request ids.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendRequestDeleteParameter")]
  public class FriendRequestDeleteParameter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each id is written separately under tag 0x08. An empty list produces an empty message body,
    /// which reads back as an empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _user_friend_request_id = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"user_friend_request_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> user_friend_request_id
    {
      get { return _user_friend_request_id; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
