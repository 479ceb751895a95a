/*
 * Links two user ids under a record id, as a protobuf-net message with three required signed ints.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Friend")]
  public class Friend : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// id is field 1, game_user_id is field 2 and friend_user_id is field 3. The class does not
    /// check that the two user ids differ or that any of them is positive.
    /// </summary>
    private int _id;
    private int _game_user_id;
    private int _friend_user_id;
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Signed varint: an id of 150 encodes as 08 96 01, while -1 would take ten bytes after the
    /// tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"game_user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int game_user_id
    {
      get { return _game_user_id; }
      set { _game_user_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"friend_user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int friend_user_id
    {
      get { return _friend_user_id; }
      set { _friend_user_id = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
