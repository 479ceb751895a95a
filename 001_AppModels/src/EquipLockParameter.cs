/*
 * Sends a single required boolean lock state for equipment as field 1, written as a varint 0 or 1.
 */
using ProtoBuf;
using System;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EquipLockParameter")]
  [global::System.Serializable]
  public class EquipLockParameter : global::ProtoBuf.IExtensible
  {
    
    private bool _isLocked;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Being required, false is not omitted but written as the byte pair 0x08 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isLocked", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isLocked
    {
      get { return _isLocked; }
      set { _isLocked = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
