/*
 * A protobuf-net message carrying a required name and an optional textID string.
 */
using System;
using ProtoBuf;

namespace App.Models {
  [Serializable]
  [ProtoContract(Name = "PostUserNameParameter")]
  public class PostUserNameParameter : IExtensible {

    private string _name;
    [ProtoMember(1, IsRequired = true, Name = "name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// This optional field starts as an empty string, and DefaultValue matches that starting value.
    /// An empty textID is therefore left off the wire, and a reader that finds no tag 2 keeps the
    /// empty string.
    /// </summary>
    private string _textID = "";
    [global::System.ComponentModel.DefaultValue("")]
    [ProtoMember(2, IsRequired = false, Name = "textID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string textID {
      get { return _textID; }
      set { _textID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
