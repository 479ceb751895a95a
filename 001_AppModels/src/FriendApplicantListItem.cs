/*
 * Pairs a GameUser with a FriendApplicant, both required nested messages. FriendApplicant already
 * carries its own gameUser, so a list item holds two GameUser values that are serialized
 * independently.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendApplicantListItem")]
  public class FriendApplicantListItem : global::ProtoBuf.IExtensible
  {
    private GameUser _user_data;
    private FriendApplicant _applicant_data;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public GameUser user_data
    {
      get { return _user_data; }
      set { _user_data = value; }
    }
    /// <summary>
    /// Tag 0x12 comes before the byte length of the nested FriendApplicant.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"applicant_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public FriendApplicant applicant_data
    {
      get { return _applicant_data; }
      set { _applicant_data = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
