/*
 * Carries a list of signed friend ids as repeated field 1.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendGreetingParameter")]
  public class FriendGreetingParameter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is not packed, so each id gets its own tag: ids 1 and 2 encode as 08 01 08 02, and
    /// an empty list writes nothing.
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
