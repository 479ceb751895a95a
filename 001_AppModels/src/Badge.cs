/*
 * Describes a badge as a protobuf message pairing an image ID string with an unsigned position.
 * Both fields are required and written as tags 1 and 2.
 */
using System;

namespace App.Models {

    [Serializable, global::ProtoBuf.ProtoContract(Name = @"Badge")]
    public class Badge :  global::ProtoBuf.IExtensible
  {
    private string _imageID;
    private uint _position;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"imageID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string imageID
    {
      get { return _imageID; }
      set { _imageID = value; }
    }

		/// <summary>
		/// Unsigned varint, so position cannot hold a negative value. A 0 is still written because
		/// the field is required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint position
    {
      get { return _position; }
      set { _position = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
