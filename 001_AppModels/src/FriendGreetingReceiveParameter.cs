/*
 * Has the same shape as FriendGreetingParameter: a repeated list of signed friend ids in field 1.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendGreetingReceiveParameter")]
  public class FriendGreetingReceiveParameter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each element is written with its own 08 tag and varint. Duplicate ids are kept as given, and
    /// a negative id costs ten bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _friend_id = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"friend_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> friend_id
    {
      get { return _friend_id; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
