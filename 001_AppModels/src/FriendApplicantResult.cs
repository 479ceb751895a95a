/*
 * Reports friend-request state: two repeated FriendApplicant lists, a required friendCount and a
 * repeated list of Error. Errors here form a list, so several can be carried, and having none
 * means an empty list rather than null.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendApplicantResult")]
  public class FriendApplicantResult : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is readonly and created up front, so callers add to it instead of assigning it.
    /// Reading a message into an existing instance appends, so reusing one object for two payloads
    /// mixes their entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FriendApplicant> _requestingList = new global::System.Collections.Generic.List<FriendApplicant>();
    [global::ProtoBuf.ProtoMember(1, Name=@"requestingList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendApplicant> requestingList
    {
      get { return _requestingList; }
    }

    private readonly global::System.Collections.Generic.List<FriendApplicant> _approvalPendingList = new global::System.Collections.Generic.List<FriendApplicant>();
    [global::ProtoBuf.ProtoMember(2, Name=@"approvalPendingList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendApplicant> approvalPendingList
    {
      get { return _approvalPendingList; }
    }

    /// <summary>
    /// friendCount is required, so a value of 0 is written as 18 00. It is sent as its own value
    /// and is not derived from the lengths of the lists.
    /// </summary>
    private uint _friendCount;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"friendCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint friendCount
    {
      get { return _friendCount; }
      set { _friendCount = value; }
    }
    /// <summary>
    /// Each Error is a separate field-4 entry under tag 0x22.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Error> _error = new global::System.Collections.Generic.List<Error>();
    [global::ProtoBuf.ProtoMember(4, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Error> error
    {
      get { return _error; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
