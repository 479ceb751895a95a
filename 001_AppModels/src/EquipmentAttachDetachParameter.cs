/*
 * Carries one required equipment id for an attach or detach request, as a single varint field.
 */
using ProtoBuf;
using System;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EquipmentAttachDetachParameter")]
  [global::System.Serializable]
  public class EquipmentAttachDetachParameter : global::ProtoBuf.IExtensible
  {
    
    private int _equipmentId;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Being required, an id of 0 is still written, as the bytes 0x08 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"equipmentId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equipmentId
    {
      get { return _equipmentId; }
      set { _equipmentId = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
