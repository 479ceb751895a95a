/*
 * Groups per-level experience entries under a rarity, so a table of EquipmentExperienceValue rows
 * is sent per rarity value.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EquipmentExperience")]
  [global::System.Serializable]
  public class EquipmentExperience : global::ProtoBuf.IExtensible
  {
    
    private int _rarity;
    /// <summary>
    /// Entries are kept in wire order, and nothing here sorts or removes duplicates, so a lookup by
    /// level must search the list or rely on the sender's order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<App.Models.EquipmentExperienceValue> _experienceValue = new global::System.Collections.Generic.List<App.Models.EquipmentExperienceValue>();
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rarity
    {
      get { return _rarity; }
      set { _rarity = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"experienceValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<App.Models.EquipmentExperienceValue> experienceValue
    {
      get { return _experienceValue; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
