/*
 * One row of an experience table: a level and the experience needed for the next level, both
 * required signed varints.
 */
using ProtoBuf;
using System;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EquipmentExperienceValue")]
  [global::System.Serializable]
  public class EquipmentExperienceValue : global::ProtoBuf.IExtensible
  {
    
    private int _level;
    /// <summary>
    /// This is the element type of EquipmentExperience.experienceValue, so each row is written
    /// there as a separate nested message.
    /// </summary>
    private int _nextLevelExperience;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"nextLevelExperience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int nextLevelExperience
    {
      get { return _nextLevelExperience; }
      set { _nextLevelExperience = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
