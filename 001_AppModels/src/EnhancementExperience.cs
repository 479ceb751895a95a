/*
 * Describes one row that pairs a grade and a material type with an experience amount, serialized
 * by protobuf-net as three required varint fields.
 */
using ProtoBuf;
using System;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EnhancementExperience")]
  [global::System.Serializable]
  public class EnhancementExperience : global::ProtoBuf.IExtensible
  {
    
    private uint _grade;
    /// <summary>
    /// The enum is nested in CharacterGroupMaster; with TwosComplement it is written as the varint
    /// of its underlying integer value.
    /// </summary>
    private App.Models.CharacterGroupMaster.MaterialType _materialType;
    private uint _experience;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grade
    {
      get { return _grade; }
      set { _grade = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"materialType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public App.Models.CharacterGroupMaster.MaterialType materialType
    {
      get { return _materialType; }
      set { _materialType = value; }
    }
    /// <summary>
    /// experience is unsigned, so it can never be negative; a value of 300 is written as the two
    /// varint bytes 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint experience
    {
      get { return _experience; }
      set { _experience = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
