/*
 * A protobuf-net message describing a post by its kind, display name and icon number, with the
 * kind held in the nested PostType enum. Every member is required, so each one is written even at
 * its default, such as type NonPost or icon 0.
 */
using System;
using ProtoBuf;

namespace App.Models {
  [Serializable]
  [ProtoContract(Name = "Post")]
  public class Post : IExtensible {

    private PostType _type;
    [ProtoMember(1, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PostType type {
      get { return _type; }
      set { _type = value; }
    }

    private string _name;
    [ProtoMember(2, IsRequired = true, Name = "name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }

    private int _icon;
    [ProtoMember(3, IsRequired = true, Name = "icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int icon {
      get { return _icon; }
      set { _icon = value; }
    }

    /// <summary>
    /// Enum members travel on the wire as their integer values. NonPost is 0, so a Post whose type
    /// was never set is written and read back as NonPost.
    /// </summary>
    [ProtoContract(Name = "PostType")]
    public enum PostType
    {

      [ProtoEnum(Name = "NonPost", Value = 0)]
              NonPost = 0,

      [ProtoEnum(Name = "Master", Value = 1)]
              Master = 1,

      [ProtoEnum(Name = "SubMaster", Value = 2)]
              SubMaster = 2,
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
