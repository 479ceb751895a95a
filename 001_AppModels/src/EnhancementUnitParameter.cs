/*
 * Holds the list of material unit IDs for an enhancement as one repeated varint field in
 * protobuf-net.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EnhancementUnitParameter")]
  [global::System.Serializable]
  public class EnhancementUnitParameter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is readonly and created up front, so it is never null. With no setter,
    /// deserialization appends to it, and merging into a reused instance adds to what it already
    /// holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _materialUserUnitIds = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"materialUserUnitIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> materialUserUnitIds
    {
      get { return _materialUserUnitIds; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
