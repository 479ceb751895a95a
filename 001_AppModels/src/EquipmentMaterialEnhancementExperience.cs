/*
 * Pairs a valuation and a material flag with an experience amount, as three required fields in one
 * protobuf-net message.
 */
using ProtoBuf;
using System;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EquipmentMaterialEnhancementExperience")]
  [global::System.Serializable]
  public class EquipmentMaterialEnhancementExperience : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// valuation and isMaterial mirror the like-named fields of EquipmentGroupMaster, but here
    /// valuation is required at tag 1, so even 0 is written.
    /// </summary>
    private uint _valuation;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"valuation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint valuation
    {
      get { return _valuation; }
      set { _valuation = value; }
    }
    private bool _isMaterial;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isMaterial", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isMaterial
    {
      get { return _isMaterial; }
      set { _isMaterial = value; }
    }
    /// <summary>
    /// experience is a uint varint; 1000 is written as 0xE8 0x07 after the key byte 0x18.
    /// </summary>
    private uint _experience;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint experience
    {
      get { return _experience; }
      set { _experience = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
