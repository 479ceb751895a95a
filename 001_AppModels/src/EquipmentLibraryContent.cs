/*
 * Links an EquipmentGroupMaster with an optional acquiredAt value, so a library entry carries the
 * full group master data inline.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EquipmentLibraryContent")]
  [global::System.Serializable]
  public class EquipmentLibraryContent : global::ProtoBuf.IExtensible
  {
    
    private App.Models.EquipmentGroupMaster _equipmentGroup;
    /// <summary>
    /// acquiredAt is optional with a default of 0: a value of 0 is not written and a missing field
    /// reads as 0, so an absent value and an explicit 0 cannot be told apart.
    /// </summary>
    private uint _acquiredAt = (uint)0;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"equipmentGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public App.Models.EquipmentGroupMaster equipmentGroup
    {
      get { return _equipmentGroup; }
      set { _equipmentGroup = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"acquiredAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((uint)0*1)]
    public uint acquiredAt
    {
      get { return _acquiredAt; }
      set { _acquiredAt = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
