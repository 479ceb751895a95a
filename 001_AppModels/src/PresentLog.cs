/*
 * A protobuf-net record of a present already received: its detail text, its PresentContent, the
 * receipt time value and an optional use-by value. It carries the same content and use-by fields
 * as Present but has no id and no receive-by field, and adds receivedDateTime.
 */
using System;
using ProtoBuf;

namespace App.Models {
  [Serializable]
  [ProtoContract(Name = "PresentLog")]
  public class PresentLog : IExtensible {

    private string _presentDetailText;
    [ProtoMember(1, IsRequired = true, Name = "presentDetailText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string presentDetailText {
      get { return _presentDetailText; }
      set { _presentDetailText = value; }
    }

    private PresentContent _content;
    [ProtoMember(2, IsRequired = true, Name = "content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PresentContent content {
      get { return _content; }
      set { _content = value; }
    }

    /// <summary>
    /// Required, so it is written even when it is 0.
    /// </summary>
    private uint _receivedDateTime;
    [ProtoMember(3, IsRequired = true, Name = "receivedDateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint receivedDateTime {
      get { return _receivedDateTime; }
      set { _receivedDateTime = value; }
    }

    /// <summary>
    /// Optional with a default of 0. A value of 0 is left off the wire, and it reads back as 0 when
    /// tag 4 is missing.
    /// </summary>
    private uint _usableExpireDateTime = 0;
    [global::System.ComponentModel.DefaultValue(0L)]
    [ProtoMember(4, IsRequired = false, Name = "usableExpireDateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint usableExpireDateTime {
      get { return _usableExpireDateTime; }
      set { _usableExpireDateTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
