/*
 * Bundles a GameUser, a Friend record, a level, a last_login value and two greeting flags into one
 * protobuf-net message whose members are all required.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendListItem")]
  public class FriendListItem : global::ProtoBuf.IExtensible
  {
    private GameUser _user_data;
    private Friend _friend_data;
    /// <summary>
    /// level is a signed int and last_login is unsigned; the class applies no range check to
    /// either.
    /// </summary>
    private int _level;
    private uint _last_login;
    private bool _is_send_greeted;
    private bool _is_receive_greeted;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public GameUser user_data
    {
      get { return _user_data; }
      set { _user_data = value; }
    }
    /// <summary>
    /// The Friend is nested in full, so its id, game_user_id and friend_user_id travel inside this
    /// item under tag 0x12.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"friend_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Friend friend_data
    {
      get { return _friend_data; }
      set { _friend_data = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// last_login is a plain uint varint. Values of 2^28 or more take five bytes after the tag
    /// 0x20; for example, 268435456 encodes as 20 80 80 80 80 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"last_login", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint last_login
    {
      get { return _last_login; }
      set { _last_login = value; }
    }
    /// <summary>
    /// Both greeting flags are required, so false is written as 28 00 and 30 00 rather than left
    /// out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"is_send_greeted", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_send_greeted
    {
      get { return _is_send_greeted; }
      set { _is_send_greeted = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"is_receive_greeted", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_receive_greeted
    {
      get { return _is_receive_greeted; }
      set { _is_receive_greeted = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
