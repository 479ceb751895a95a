/*
 * Describes a reward by id with an optional item and count. Only id is required; the other two are
 * left off the wire when they hold their defaults.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EpisodeReward")]
  [global::System.Serializable]
  public class EpisodeReward : global::ProtoBuf.IExtensible
  {
    
    private uint _id;
    private App.Models.ListableItem _item = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// item defaults to null; when null it is not written, and a message without field 2 leaves
    /// item null after reading.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public App.Models.ListableItem item
    {
      get { return _item; }
      set { _item = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue both give 0, so a count of 0 is omitted and a missing field
    /// reads back as 0. They must stay equal, or an omitted value would decode differently from
    /// what was sent.
    /// </summary>
    private uint _count = (uint)0;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((uint)0*1)]
    public uint count
    {
      get { return _count; }
      set { _count = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
