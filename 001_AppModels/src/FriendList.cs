/*
 * Carries repeated FriendInfo entries plus two required unsigned greeting counters.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendList")]
  public class FriendList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This readonly list is filled by appending during deserialization, and its entries keep their
    /// wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FriendInfo> _friend_info = new global::System.Collections.Generic.List<FriendInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"friend_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendInfo> friend_info
    {
      get { return _friend_info; }
    }

    /// <summary>
    /// The counters are stored as their own values and are not computed from the entries'
    /// can_send_greeting or can_receive_greeting flags; a value of 0 still writes 10 00.
    /// </summary>
    private uint _send_greeting_count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"send_greeting_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint send_greeting_count
    {
      get { return _send_greeting_count; }
      set { _send_greeting_count = value; }
    }
    /// <summary>
    /// Field 3 uses tag 0x18, so a count of 2 encodes as 18 02.
    /// </summary>
    private uint _receive_greeting_count;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"receive_greeting_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint receive_greeting_count
    {
      get { return _receive_greeting_count; }
      set { _receive_greeting_count = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
