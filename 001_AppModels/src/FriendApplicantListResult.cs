/*
 * Returns two lists of FriendApplicantListItem, waitingItems and receiveItems, as repeated
 * protobuf-net fields 1 and 2.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendApplicantListResult")]
  public class FriendApplicantListResult : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is readonly and has a getter only, so protobuf-net fills the existing instance by
    /// adding each decoded item. The list is never null, and an empty list writes no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FriendApplicantListItem> _waitingItems = new global::System.Collections.Generic.List<FriendApplicantListItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"waitingItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendApplicantListItem> waitingItems
    {
      get { return _waitingItems; }
    }

    /// <summary>
    /// Follows the same rules as waitingItems; the items in each field keep their wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FriendApplicantListItem> _receiveItems = new global::System.Collections.Generic.List<FriendApplicantListItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"receiveItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendApplicantListItem> receiveItems
    {
      get { return _receiveItems; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
