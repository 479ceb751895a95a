/*
 * Describes one friend request: an unsigned request id, a GameUser as a nested message, and an
 * optional guild name.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendApplicant")]
  public class FriendApplicant : global::ProtoBuf.IExtensible
  {
    private uint _friendRequestID;
    private GameUser _gameUser;
    /// <summary>
    /// guildName starts as the empty string to match its DefaultValue. An empty name is therefore
    /// omitted on write, and a missing field reads back as the empty string instead of null.
    /// </summary>
    private string _guildName = "";
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Field 1 is a varint: a request id of 7 encodes as 08 07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"friendRequestID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint friendRequestID
    {
      get { return _friendRequestID; }
      set { _friendRequestID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gameUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public GameUser gameUser
    {
      get { return _gameUser; }
      set { _gameUser = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
