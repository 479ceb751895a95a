/*
 * Pairs a level with an experience amount as two required unsigned varints, forming a single
 * threshold row.
 */
using ProtoBuf;
using System;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EquipmentLevelThreshold")]
  [global::System.Serializable]
  public class EquipmentLevelThreshold : global::ProtoBuf.IExtensible
  {
    
    private uint _level;
    private uint _experience;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Both values are uint, so neither can be negative, and each takes one to five bytes depending
    /// on its size: 127 fits in one byte, 128 needs two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint experience
    {
      get { return _experience; }
      set { _experience = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
