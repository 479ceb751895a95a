/*
 * Lists the equipment IDs consumed as materials in an enhancement request, as one repeated int
 * field.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EquipmentEnhanceParameter")]
  [global::System.Serializable]
  public class EquipmentEnhanceParameter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is created once and exposed without a setter. Because IsPacked is not set, each ID
    /// goes out as its own tag-and-varint pair, so three IDs cost three keys.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _materialEquipmentIdList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"materialEquipmentIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> materialEquipmentIdList
    {
      get { return _materialEquipmentIdList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
