/*
 * Reports a dropped Equipment together with a count and a rarity string; all three fields are
 * required in the protobuf-net contract.
 */
using ProtoBuf;
using System;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EquipmentDrop")]
  [global::System.Serializable]
  public class EquipmentDrop : global::ProtoBuf.IExtensible
  {
    
    private App.Models.Equipment _equipment;
    private int _count;
    /// <summary>
    /// rarity is a string here, while EquipmentExperience and EquipmentGroupMaster hold integer
    /// rarities, so values from this message need converting before they are compared with those.
    /// </summary>
    private string _rarity;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"equipment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public App.Models.Equipment equipment
    {
      get { return _equipment; }
      set { _equipment = value; }
    }
    /// <summary>
    /// count is signed with TwosComplement, so a negative value would cost ten bytes, while a count
    /// of 1 costs one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"rarity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string rarity
    {
      get { return _rarity; }
      set { _rarity = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
