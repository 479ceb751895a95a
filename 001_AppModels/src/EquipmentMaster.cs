/*
 * Holds an id, the EquipmentGroupMaster it belongs to and a randomEffect, all required. Equipment
 * embeds it as its master field.
 */
using ProtoBuf;
using System;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EquipmentMaster")]
  [global::System.Serializable]
  public class EquipmentMaster : global::ProtoBuf.IExtensible
  {
    
    private int _id;
    /// <summary>
    /// The tags start at 2 and jump to 9 and 10. The numbers come from the wire schema, so they
    /// must stay as they are even though 1 and 3 to 8 are absent from this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private App.Models.EquipmentGroupMaster _group;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"group", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public App.Models.EquipmentGroupMaster group
    {
      get { return _group; }
      set { _group = value; }
    }
    private App.Models.Effect _randomEffect;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"randomEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public App.Models.Effect randomEffect
    {
      get { return _randomEffect; }
      set { _randomEffect = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
