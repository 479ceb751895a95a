/*
 * A protobuf-net message for one present: an id, detail text, a receive-by value, an optional
 * use-by value and a PresentContent message describing what is given. PresentLog embeds the same
 * PresentContent type, so a change to PresentContent affects both messages.
 */
using System;
using ProtoBuf;

namespace App.Models {
  [Serializable]
  [ProtoContract(Name = "Present")]
  public class Present : IExtensible {

    private int _id;
    [ProtoMember(1, IsRequired = true, Name = "id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }

    private string _presentDetailText;
    [ProtoMember(2, IsRequired = true, Name = "presentDetailText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string presentDetailText {
      get { return _presentDetailText; }
      set { _presentDetailText = value; }
    }

    /// <summary>
    /// Written under tag 3 even when it is 0, because the member is required.
    /// </summary>
    private uint _receivableExpireDatetime;
    [ProtoMember(3, IsRequired = true, Name = "receivableExpireDatetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint receivableExpireDatetime {
      get { return _receivableExpireDatetime; }
      set { _receivableExpireDatetime = value; }
    }

    /// <summary>
    /// Optional with a default of 0. A value of 0 is not written, and a reader that finds no tag 4
    /// leaves the value at 0.
    /// </summary>
    private uint _usableExpireDateTime = 0;
    [global::System.ComponentModel.DefaultValue(0L)]
    [ProtoMember(4, IsRequired = false, Name = "usableExpireDateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint usableExpireDateTime {
      get { return _usableExpireDateTime; }
      set { _usableExpireDateTime = value; }
    }

    private PresentContent _content;
    [ProtoMember(5, IsRequired = true, Name = "content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PresentContent content {
      get { return _content; }
      set { _content = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
