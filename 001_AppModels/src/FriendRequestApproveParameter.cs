/*
 * Carries two independent repeated int lists, game_user_id and user_friend_request_id.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendRequestApproveParameter")]
  public class FriendRequestApproveParameter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The two lists are separate fields 1 and 2, and nothing checks their lengths against each
    /// other. Nothing here keeps an entry in one list paired with the entry at the same index in
    /// the other.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _game_user_id = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"game_user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> game_user_id
    {
      get { return _game_user_id; }
    }

    /// <summary>
    /// This is an unpacked repeated field: request ids 4 and 5 encode as 10 04 10 05.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _user_friend_request_id = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"user_friend_request_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> user_friend_request_id
    {
      get { return _user_friend_request_id; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
