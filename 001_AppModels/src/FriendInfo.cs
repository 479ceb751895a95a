/*
 * Describes one friend: an unsigned friend_id, a nested GameUser, an optional guild name and two
 * required greeting flags. Of the five fields, only guild_name can be left off the wire.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendInfo")]
  public class FriendInfo : global::ProtoBuf.IExtensible
  {
    private uint _friend_id;
    private GameUser _game_user;
    /// <summary>
    /// Starts empty to match DefaultValue(""). An empty guild name is skipped on write, and when
    /// the field is absent it comes back as the empty string, not null.
    /// </summary>
    private string _guild_name = "";
    private bool _can_send_greeting;
    private bool _can_receive_greeting;
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Field 1 is a varint: 300 encodes as 08 AC 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"friend_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint friend_id
    {
      get { return _friend_id; }
      set { _friend_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"game_user", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public GameUser game_user
    {
      get { return _game_user; }
      set { _game_user = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guild_name
    {
      get { return _guild_name; }
      set { _guild_name = value; }
    }
    /// <summary>
    /// can_send_greeting and can_receive_greeting are separate required bools in fields 4 and 5,
    /// with tags 0x20 and 0x28, so both are written even when false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"can_send_greeting", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool can_send_greeting
    {
      get { return _can_send_greeting; }
      set { _can_send_greeting = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"can_receive_greeting", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool can_receive_greeting
    {
      get { return _can_receive_greeting; }
      set { _can_receive_greeting = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
