/*
 * Carries an integer id and a password string as a protobuf message, both required. Unknown fields
 * are kept in an extension object so they survive round trips.
 */
using System;

namespace App.Models {

    [Serializable, global::ProtoBuf.ProtoContract(Name = @"AuthParameter")]
    public class AuthParameter :  global::ProtoBuf.IExtensible
  {
    private int _id;
    private string _password;

    /// <summary>
    /// A signed int in TwosComplement format is a plain varint, so a negative id such as -1 takes
    /// ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string password
    {
      get { return _password; }
      set { _password = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
